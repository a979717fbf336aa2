/*
 * Runs a level's tasks one at a time. Each AssignNextTask call advances an index that starts at
 * -1, hides every object in TaskList, then shows only the current task.
 */
using UnityEngine;

public class Level : MonoBehaviour
{

    public int TotalNoTask;
    public GameObject[] TaskList;
    public GameObject FinalDestinationPanel;
    public ParticleSystem SmokeParticleObj;
    public TweenRotation PaintDoorObj;
    public GameObject washingPanel;
    public TweenPosition tweenLifter;

    public Transform carPos_Paint;
    public Transform carPos_wash;
    public Transform carPos_Lifter;
    public Transform carPos_Oil;
    public Transform carPos_Engine;


    private int localActiveTaskNo = -1;

    public void AssignNextTask()
    {
        localActiveTaskNo++;
        // The index may equal TotalNoTask, so TaskList needs TotalNoTask + 1 entries. For example,
        // TotalNoTask 3 activates indices 0 through 3 over four calls.
        if (localActiveTaskNo <= TotalNoTask)
        {
            DisableAllTask();
            TaskList[localActiveTaskNo].SetActive(true);
        }
    }
    public void DisableAllTask()
    {
        for (int index = 0; index < TaskList.Length; index++)
        {
            TaskList[index].SetActive(false);
        }
    }
}
