using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This Script will be responsible for closing PopUp. 
/// </summary>
public class PopUp : MonoBehaviour
{

    public Text title_txt;
    public Text msg_txt;
    public Text btn_txt;

    /// <summary>
    /// backBtnAction is ignored; the title, msg and btnText arguments must not be null.
    /// </summary>
    public void InitPopUp(string title, string msg, string btnText, string backBtnAction)
    {

        title_txt.text = title.ToString();
        msg_txt.text = msg.ToString();
        btn_txt.text = btnText.ToString();
    }

    public void BackBtn()
    {
        Destroy(this.gameObject);
    }
}
