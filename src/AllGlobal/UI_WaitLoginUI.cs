/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AllGlobal
{
    public partial class UI_WaitLoginUI : GComponent
    {
        public const string URL = "ui://zgoaoitffkm3f";

        public static UI_WaitLoginUI CreateInstance()
        {
            return (UI_WaitLoginUI)UIPackage.CreateObject("AllGlobal", "WaitLoginUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
