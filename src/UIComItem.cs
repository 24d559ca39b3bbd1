using UnityEngine;

public enum UIComType
{
    TaskAimItem,
    CargoShowItem
}

/// <summary>
/// One item of a dialog's list, made from the prefab of its type under the list's parent.
/// </summary>
public class UIComItem
{
    private const string UI_COM_PATH = "UICom/";

    protected Transform _itemTran;

    public UIComItem(UIComType comType, Transform parent)
    {
        this._itemTran = GameObject.Instantiate(Resources.Load<GameObject>(UI_COM_PATH + comType), parent).transform;
    }

    public void Recycle()
    {
        GameObject.Destroy(this._itemTran.gameObject);
    }
}
