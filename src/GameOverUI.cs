/*
 * Game-over panel that inherits BaseUI's button handlers and rate-us counting.
 */
using UnityEngine;

public class GameOverUI : BaseUI
{

    void Start()
    {

    }

    void FixedUpdate()
    {

    }
}
