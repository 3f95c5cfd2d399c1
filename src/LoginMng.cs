using UnityEngine;
using LitJson;

/// <summary>
/// Holds the server address from Resources/Config/ServerSetting.json and connects to it.
/// </summary>
public class LoginMng
{
    public string Quaue_IP { get; set; }
    public int Quaue_Port { get; set; }

    public LoginMng()
    {
        TextAsset setting = Resources.Load("Config/ServerSetting") as TextAsset;
        JsonData data = JsonMapper.ToObject(setting.text);
        Quaue_IP = (string)data["ip"];
        Quaue_Port = (int)data["port"];
    }

    public void C2S_Connect()
    {
        GameCenter.netClient.Connect(Quaue_IP, Quaue_Port);
    }
}
