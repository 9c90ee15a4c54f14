/*
 * Declares two enums naming buttons: MachineSetBtn for machine settings and DebugBtn for debug
 * actions on the covers, motors, switch, brake and clutch.
 */
namespace UpperMonitor
{
    /// <summary>
    /// 上位机点击按钮的协议
    /// </summary>
    public enum MachineSetBtn
    {
        /// <summary>
        /// This member is implicitly 0, the default of an unset field, and the numbers after the
        /// later members are their implicit values.
        /// </summary>
        NoBtn      //无点击
        , SetMTLvl   //1
        , SetMGLvl   //2
        , SetUVLvl   //3
        , SetIRLvl    //4
        , SetDBLvl  //5
        , SetRJNum    //6
        , SetSpeed    //7
        , BeepON     //8
        , BeepOFF    //9
        , Reset    //10
        , CISCalibration    //11
        , QueryLvl   //12
        , ResetMachine   //13
    }

    /// <summary>
    /// Debug按钮
    /// </summary>
    public enum DebugBtn
    {
        /// <summary>
        /// This is also 0, so a DebugBtn field that was never set reads as NoBtn.
        /// </summary>
        NoBtn,
        NoteCoverOpen,
        NoteCoverClose,
        BottomCoverOpen,
        BottomCoverClose,
        MainMotorStart,
        MainMotorStop,
        SwitchUp,
        SwitchDown,
        ImpellerMotorStart,
        ImpellerMotorStop,
        BrakeTest,
        ClutchOn,
        ClutchOff
    }

}
