// Plays the engine's part for the start: puts the first scene's GameEntry in place, calls its Start
// as the engine does, then clicks the title screen's start button as a player would.
using System;
using CitySimulation;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        GameObject entry = new GameObject("GameEntry");
        entry.AddComponent<GameEntry>();
        entry.SendMessage("Start", null);

        StartDialog title = BaseDialog<StartDialog>.Instance;
        Transform panel = title.PanelTran;
        Camera preview = GameObject.Find("CameraChooseVehicle").GetComponent<Camera>();
        Texture shown = panel.Find("CameraShowTexture").GetComponent<RawImage>().texture;
        Console.WriteLine("Title screen shown: " + title.IsVisble);
        Console.WriteLine("Logo: " + (panel.Find("ImgLogoCN").gameObject.activeSelf ? "ImgLogoCN" : "") + (panel.Find("ImgLogoEN").gameObject.activeSelf ? "ImgLogoEN" : ""));
        Console.WriteLine("Start button: " + panel.Find("BtnStart/TxtBtn").GetComponent<Text>().text);
        Console.WriteLine("Preview camera renders into the shown " + shown.width + "x" + shown.height + " texture: "
            + (preview.gameObject.activeSelf && preview.enabled && preview.targetTexture == shown));

        panel.Find("BtnStart").GetComponent<MultiImageButton>().onClick.Invoke();
        Console.WriteLine("Pressed Start.");
        Console.WriteLine("Title screen shown: " + title.IsVisble);
        Console.WriteLine("Control screen shown: " + BaseDialog<ControlDialog>.Instance.IsVisble);
        Console.WriteLine("Loading screen shown: " + BaseDialog<LoadingResDialog>.Instance.IsVisble);
        Console.WriteLine("Guide started: " + BaseSinglton<GuideManager>.Instance.IsGuiding);
        Console.WriteLine("Drive state: " + BaseSinglton<VehicleManager>.Instance.CurDriveState + ", vehicle driven: " + BaseSinglton<VehicleManager>.Instance.IsDriven);
    }
}
