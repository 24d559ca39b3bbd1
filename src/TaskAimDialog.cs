/*
 * Keeps one TaskAimItem entry per TaskAim under a content transform. PaddingTaskAim adds entries,
 * and each time the dialog shows, entries whose aim TaskAimManager no longer holds are recycled
 * and removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskAimDialog : BaseDialog<TaskAimDialog>
{
    private Transform _taskAimItemContent;

    private List<TaskAimItem> _listTaskAimItems = new List<TaskAimItem>();

    public override void Init()
    {
        base.Init();

        this._taskAimItemContent = this.PanelTran.Find("TaskAimItemContent");
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();

        // Raycasts pass through the panel, so the list never blocks input to what lies beneath it.
        this._canvasGroup.blocksRaycasts = false;
    }

    public override void AfterShow()
    {
        base.AfterShow();
        this.ComparisonToTaskAimManagerList();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public void PaddingTaskAim(TaskAim taskAim)
    {
        TaskAimItem taskAimItem = new TaskAimItem(UIComType.TaskAimItem, this._taskAimItemContent);
        taskAimItem.BindTaskAim(taskAim);

        this._listTaskAimItems.Add(taskAimItem);
    }

    public void ClearAllTaskAimItem()
    {
        for (int i = 0; i < this._listTaskAimItems.Count; i++)
        {
            this._listTaskAimItems[i].Recycle();
        }
        this._listTaskAimItems.Clear();
    }

    public void RecycleTaskAimItem(TaskAimItem item)
    {
        item.Recycle();
        this._listTaskAimItems.Remove(item);
    }

    private void ComparisonToTaskAimManagerList()
    {
        // The loop walks backwards because RecycleTaskAimItem removes from this list; walking
        // forwards would skip the item after each removal.
        for (int i = this._listTaskAimItems.Count - 1; i >= 0; i--)
        {
            if (!BaseSinglton<TaskAimManager>.Instance.HaveTaskAim(this._listTaskAimItems[i].TaskAim))
            {
                this.RecycleTaskAimItem(this._listTaskAimItems[i]);
            }
        }
    }
}
