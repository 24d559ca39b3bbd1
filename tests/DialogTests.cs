/*
 * Tests for several dialog singletons reached through BaseDialog<T>.Instance: StarDriverDialog
 * showing and hiding, language choice from the LANG environment variable, and the task-aim list
 * that TaskAimDialog fills and recycles. xUnit builds a new DialogTests object for each test, so
 * the two fields are read again each time. The dialogs behind them are singletons, though, so
 * their children carry over from one test to the next. That is why Pad clears the list before it
 * adds anything.
 */
using System;
using UnityEngine;
using Xunit;

public class DialogTests
{
    private TaskAimDialog _taskAims = BaseDialog<TaskAimDialog>.Instance;
    /// <summary>
    /// The same content node that the task-aim items are placed under; in the stub hierarchy, Find
    /// creates it if the panel has no such child yet.
    /// </summary>
    private Transform _content = BaseDialog<TaskAimDialog>.Instance.PanelTran.Find("TaskAimItemContent");

    [Fact]
    public void StarDriverDialogOpensAndCloses()
    {
        StarDriverDialog dialog = BaseDialog<StarDriverDialog>.Instance;
        dialog.Show(true);
        Assert.True(dialog.IsVisble && dialog.PanelTran.gameObject.activeSelf);
        dialog.Hide();
        Assert.False(dialog.IsVisble || dialog.PanelTran.gameObject.activeSelf);
    }

    [Fact]
    public void ChineseSystemLanguageGivesChineseTexts()
    {
        string lang = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        // Clearing the cached instance makes the next LanguageManager.Instance build again under
        // the changed LANG; the reset after restoring LANG does the same for later tests.
        Game.Reset(typeof(BaseSinglton<LanguageManager>));
        Assert.Equal("500金币", LanguageManager.Instance.GetValueToFormat(1017004, "500"));
        Environment.SetEnvironmentVariable("LANG", lang);
        Game.Reset(typeof(BaseSinglton<LanguageManager>));
    }

    /// <summary>
    /// Empties the task-aim list, then adds count aims named Aim0 to Aim(count-1), in that order,
    /// and returns them so a test can mark some as current.
    /// </summary>
    private TaskAim[] Pad(int count)
    {
        this._taskAims.ClearAllTaskAimItem();
        TaskAim[] aims = new TaskAim[count];
        for (int i = 0; i < count; i++)
        {
            aims[i] = new TaskAim("Aim" + i);
            this._taskAims.PaddingTaskAim(aims[i]);
        }
        return aims;
    }

    [Fact]
    public void PaddingTaskAimAddsAnItemShowingTheGoal()
    {
        this.Pad(2);
        Assert.Equal(2, this._content.childCount);
        Assert.Equal("Aim1", Game.Text(this._content.GetChild(1), "TxtAim"));
    }

    [Fact]
    public void ShowingTaskAimsRecyclesTheGoalsGone()
    {
        TaskAim[] aims = this.Pad(3);
        BaseSinglton<TaskAimManager>.Instance.CurTaskAims.Clear();
        BaseSinglton<TaskAimManager>.Instance.CurTaskAims.Add(aims[0]);
        // Three items were padded but only aims[0] is current, so Show is expected to recycle the
        // items for Aim1 and Aim2, leaving one child, and to stop the panel blocking raycasts.
        this._taskAims.Show(true);
        Assert.False(this._taskAims.PanelTran.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Equal(1, this._content.childCount);
        Assert.Equal("Aim0", Game.Text(this._content.GetChild(0), "TxtAim"));
    }

    [Fact]
    public void TaskAimItemsAreRecycled()
    {
        this.Pad(2);
        this._taskAims.ClearAllTaskAimItem();
        Assert.Equal(0, this._content.childCount);
        // An item constructed with _content passed in must not leave a child under it once it is
        // recycled.
        this._taskAims.RecycleTaskAimItem(new TaskAimItem(UIComType.TaskAimItem, this._content));
        Assert.Equal(0, this._content.childCount);
    }
}
