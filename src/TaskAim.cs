using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One task goal.
/// </summary>
public class TaskAim
{
    public string AimText;

    public TaskAim(string aimText)
    {
        this.AimText = aimText;
    }
}

/// <summary>
/// One goal's item on the task-goal overlay.
/// </summary>
public class TaskAimItem : UIComItem
{
    private TaskAim _taskAim;

    public TaskAimItem(UIComType comType, Transform parent) : base(comType, parent)
    {
    }

    public TaskAim TaskAim
    {
        get { return this._taskAim; }
    }

    public void BindTaskAim(TaskAim taskAim)
    {
        this._taskAim = taskAim;
        this._itemTran.Find("TxtAim").GetComponent<Text>().text = taskAim.AimText;
    }
}

/// <summary>
/// The current task goals, filled by the mission code.
/// </summary>
public class TaskAimManager : BaseSinglton<TaskAimManager>
{
    private List<TaskAim> _curTaskAims = new List<TaskAim>();

    public List<TaskAim> CurTaskAims
    {
        get { return this._curTaskAims; }
    }

    public bool HaveTaskAim(TaskAim taskAim)
    {
        return this._curTaskAims.Contains(taskAim);
    }
}
