using UnityEngine.UI;

/// <summary>
/// Shows one line of information to the player.
/// </summary>
public class InformDialog : BaseDialog<InformDialog>
{
    private Text _txtInform;

    public override void Init()
    {
        base.Init();
        this._txtInform = this.PanelTran.Find("TxtInform").GetComponent<Text>();
    }

    public void ShowInformOnly(string text)
    {
        this.Show(true);
        this._txtInform.text = text;
    }
}
