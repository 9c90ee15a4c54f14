/*
 * Holds the fixed text tables, command byte arrays and program-wide status values that the rest of
 * the program reads and writes; none of these types has a method, so everything here is data set
 * up by static initializers. The string tables turn a number into a fault, sensor or reject
 * description. MsgSet keeps one three-message set per operation, CmdArr keeps one byte array per
 * command, and CommStateIndex keeps one CommState slot per operation or frame kind. Every field is
 * public, static and not readonly, so any part of the program can change a table or a status
 * value, and every other part sees the change at once.
 */
using System;

namespace UpperMonitor
{
    /// <summary>
    /// Turns a numeric fault code into its message through Tab; the class holds no other state.
    /// </summary>
    public static class MachineException
    {
        /// <summary>
        /// Nine entries in all: the first is blank, so the eight messages sit at indices 1 through
        /// 8. For example, index 3 yields "Lower Passage Error !" and index 8 yields "Passages are
        /// open !". Reading Tab with an index below 0 or above 8 throws IndexOutOfRangeException.
        /// </summary>
        public static string[] Tab = new string[]
        {
            "",
            "Hopper Error !",
            "Upper Passage Error !",
            "Lower Passage Error !",
            "Reject Pocket Outlet Error !",
            "Stacker Outlet Error !",
            "Solenoid Error !",
            "Stacker Error !",
            "Passages are open !",
        };
    }

    /// <summary>
    /// Turns a sensor position into a short label through Tab.
    /// </summary>
    public static class SensorsName
    {
        /// <summary>
        /// Thirty-two entries, indices 0 to 31: positions 0 to 12 carry labels, positions 13 to 30
        /// are blank, and position 31 is "IMG". For example, index 9 gives "ST" and index 12 gives
        /// "SAFE". A position from 13 to 30 yields a blank label, and an index of 32 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string[] Tab = 
        {
            "PS1L", "PS1M", "PS1R", "PS2L", "PS2R", "PS3L", "PS3M",
            "PS3R", "PS4", "ST", "RJ", "QT", "SAFE", "", "",
            "", "", "", "", "", "", "",
            "", "", "", "", "", "", "",
            "", "", "IMG"
        };
    }

    /// <summary>
    /// Turns a reject reason code into its text through Tab.
    /// </summary>
    public static class RJResion
    {
        /// <summary>
        /// Thirty-five entries with no gaps, indices 0 to 34. Index 0 is "No RJ Cash", index 11 is
        /// "GAP", the eight "IMG Feature" entries run from 24 to 31, and "OCR2 Error" is last at
        /// 34. Reading index 35 or above, or a negative index, throws IndexOutOfRangeException.
        /// </summary>
        public static string[] Tab =
        {
            "No RJ Cash",
            "ST Full",
            "MG Quantity",
            "MG Position",
            "MT Quantity",
            "MT Code",
            "UV",
            "DB",
            "Half",
            "Long",
            "Short",
            "GAP",
            "IMG Time out",
            "IMG Size Unknow",
            "IMG Ort Unknow",
            "IMG Version",
            "IMG Face Error",
            "IMG Ort Error",
            "ANGLE",
            "IR-OVD",
            "IR-MT",
            "Hole",
            "DogEar",
            "DIRT",
            "IMG Feature 1",
            "IMG Feature 2",
            "IMG Feature 3",
            "IMG Feature 4",
            "IMG Feature 5",
            "IMG Feature 6",
            "IMG Feature 7",
            "IMG Feature 8",
            "IMG Face&Ort Error",
            "OCR1 Error",
            "OCR2 Error"
         };
    }

    /// <summary>
    /// Every array here has exactly three entries in the same order: success text, failure text,
    /// then time-out text. That order follows Succeed, Failed and Timeout in CommState, which come
    /// after NoState, so a state value minus one lands on the matching entry (Succeed is 1, giving
    /// index 0; Timeout is 3, giving index 2). Every text already ends in "\r\n", so appending one
    /// to a text buffer also ends its line.
    /// </summary>
    public static class MsgSet
    {
        //main board upgrade

        public static string[] MainUpGradeEnt =
        {
            "Succeed In Entering MainBoard Upgrade \r\n",
            "Failed To Enter MainBoard Upgrade\r\n",
            "Failed To Enter MainBoard Upgrade (Connect Time Out)\r\n"
        };
        

        /// <summary>
        /// The main-board upgrade sets are declared from entering through preparing, first frame,
        /// upgrading and end to check. Each one keeps the three-entry order described for the
        /// class.
        /// </summary>
        public static string[] MainUpGradePrepare =
        {
            "Prepare MainBoard Upgrade\r\n",
            "MainBoard Upgrade Preparing Failed\r\n",
            "MainBoard Upgrade Preparing Failed (Connect Time Out)\r\n"
        };
        

        public static string[] MainUpGrade1stFram =
        {
            "Succeed Sending 1st Fram \r\n",
            "Failed To Send 1st Fram \r\n",
            "Failed To Send 1st Fram (Connect Time Out)\r\n"
        };
        

        public static string[] MainUpGrading =
        {
            "MainBoard Upgrading\r\n",
            "Failed To Upgrade MainBoard \r\n",
            "Failed To Upgrade MainBoard (Connect Time Out)\r\n"
        };
        

        public static string[] MainUpGradeEnd =
        {
            "Sending Data Finished\r\n",
            "Failed To Send Data\r\n",
            "Failed To Send Data (Connect Time Out)\r\n"
        };
        

        public static string[] MainUpGradeCheck =
        {
            "Succeed In Upgrading\r\n",
            "Failed To Upgrade\r\n",
            "Failed To Upgrade (Connect Time Out)\r\n"
        };
        

        

        //image board upgrade
        public static string[] ImgUpGradeEnt =
        {
            "Succeed In Entering ImageBoard Upgrade \r\n",
            "Failed To Enter ImageBoard Upgrade\r\n",
            "Failed To Enter ImageBoard Upgrade (Connect Time Out)\r\n"
        };
        

        public static string[] ImgUpGradePrepare =
        {
            "Prepare ImageBoard Upgrade\r\n",
            "ImageBoard Upgrade Preparing Failed\r\n",
            "ImageBoard Upgrade Preparing Failed (Connect Time Out)\r\n"
        };
        

        public static string[] ImgUpGrade1stFram =
        {
            "Succeed In Sending 1st Fram \r\n",
            "Failed To Send 1st Fram \r\n",
            "Failed To Send 1st Fram (Connect Time Out)\r\n"
        };
        

        public static string[] ImgUpGrading =
        {
            "ImageBoard Upgrading\r\n",
            "Failed To Upgrade ImageBoard \r\n",
            "Failed To Upgrade ImageBoard (Connect Time Out)\r\n"
        };
        

        /// <summary>
        /// ImgUpGradeEnd and ImgUpGradeCheck hold the same three texts as MainUpGradeEnd and
        /// MainUpGradeCheck. Messages from these steps therefore read the same for either board.
        /// </summary>
        public static string[] ImgUpGradeEnd =
        {
            "Sending Data Finished\r\n",
            "Failed To Send Data\r\n",
            "Failed To Send Data (Connect Time Out)\r\n"
        };

        

        public static string[] ImgUpGradeCheck =
        {
            "Succeed In Upgrading\r\n",
            "Failed To Upgrade\r\n",
            "Failed To Upgrade (Connect Time Out)\r\n"
        };

        //top cover
        public static string[] NoteCoverOpen =
        {
            "Succeed In Opening Cover \r\n",
            "Failed To Open Cover \r\n",
            "Failed To Open Cover (Connecting Time Out)\r\n"
        };
        

        public static string[] NoteCoverClose =
        {
            "Succeed In Closing Cover \r\n",
            "Failed To Close Cover \r\n",
            "Failed To Close Cover (Connecting Time Out)\r\n"
        };
        
        //bottom cover
        public static string[] BottomCoverOpen =
        {
            "Succeed In Opening Bottom Cover \r\n",
            "Failed To Open Bottom Cover \r\n",
            "Failed To Open Bottom Cover (Connecting Time Out)\r\n"
        };
        

        public static string[] BottomCoverClose =
        {
            "Succeed In Closing Bottom Cover \r\n",
            "Failed To Close Bottom Cover \r\n",
            "Failed To Close Bottom Cover (Connecting Time Out)\r\n"
        };
        

        //work mode
        public static string[] SetWorkMode =
        {
            "Succeed In Setting Working mode \r\n",
            "Failed To Set Working mode \r\n",
            "Failed To Set Working mode(Connecting Time Out)\r\n"
        };

        //Preset By Amount
        public static string[] SetPreAmount =
        {
            "Succeed In Presetting By Amount \r\n",
            "Failed To Preset By Amount\r\n",
            "Failed To Preset By Amount (Connecting Time Out)\r\n"
        };

        //Preset By Pcs
        public static string[] SetPrePcs =
        {
            "Succeed In Presetting By PCS \r\n",
            "Failed To Preset By PCS\r\n",
            "Failed To Preset By PCS (Connecting Time Out)\r\n"
        };
        

        //set currency
        public static string[] SetCurrency =
        {
            "Succeed In Setting Currency \r\n",
            "Failed To Set Currency\r\n",
            "Failed To Set Currency (Connecting Time Out)\r\n"
        };
        

        //set reject num
        public static string[] SetRJNum =
        {
            "Succeed In Setting Reject Capacity \r\n",
            "Failed To Set Reject Capacity \r\n",
            "Failed To Set Reject Capacity (Connecting Time Out)\r\n"
        };
        

        //set speed
        public static string[] SetSpeed =
        {
            "Succeed In Setting Speed \r\n",
            "Failed To Set Speed \r\n",
            "Failed To SetS peed (Connecting Time Out)\r\n"
        };
        

        //set MT level
        public static string[] SetMTLvl =
        {
            "Succeed In Setting MT level\r\n",
            "Failed To Set MT level\r\n",
            "Failed To Set MT level (Connecting Time Out)\r\n"
        };
        

        //set MG level
        public static string[] SetMGLvl =
        {
            "Succeed In Setting MT level\r\n",
            "Failed To Set MG level\r\n",
            "Failed To Set MG level (Connecting Time Out)\r\n"
        };
        

        //set UV level
        public static string[] SetUVLvl =
        {
            "Succeed In Setting MT level\r\n",
            "Failed To Set UV level\r\n",
            "Failed To Set UV level (Connecting Time Out)\r\n"
        };
        

        //set IR level
        public static string[] SetIRLvl =
        {
            "Succeed In Setting MT level\r\n",
            "Failed To Set IR level\r\n",
            "Failed To Set IR level (Connecting Time Out)\r\n"
        };
        

        //set DB level
        public static string[] SetDBLvl =
        {
            "Succeed In Setting MT level\r\n",
            "Failed To Set DB level\r\n",
            "Failed To Set DB level (Connecting Time Out)\r\n"
        };



        //query levels
        public static string[] QueryMTLvl =
        {
            "Succeed In Getting MT level\r\n",
            "Failed To Get MT level\r\n",
            "Failed To Get MT level (Connecting Time Out)\r\n"
        };
        

        /// <summary>
        /// The query sets follow the same three-entry order as the set-level sets above them, one
        /// set per level kind: MT, MG, UV, IR and DB.
        /// </summary>
        public static string[] QueryMGLvl =
        {
            "Succeed In Getting MG level\r\n",
            "Failed To Get MG level\r\n",
            "Failed To Get MG level (Connecting Time Out)\r\n"
        };
        

        public static string[] QueryUVLvl =
        {
            "Succeed In Getting UV level\r\n",
            "Failed To Get UV level\r\n",
            "Failed To Get UV level (Connecting Time Out)\r\n"
        };
        

        public static string[] QueryIRLvl =
        {
            "Succeed In Getting IR level\r\n",
            "Failed To Get IR level\r\n",
            "Failed To Get IR level (Connecting Time Out)\r\n"
        };
        

        public static string[] QueryDBLvl =
        {
            "Succeed In Getting DB level\r\n",
            "Failed To Get DB level\r\n",
            "Failed To Get DB level (Connecting Time Out)\r\n"
        };
        
        //reste machine
        public static string[] ResetMachine =
        {
            "Succeed In Resetting\r\n",
            "Failed To Reset\r\n",
            "Failed To Reset(Connecting Time Out)\r\n"
        };
        
        //beep
        public static string[] BeepON =
        {
            "Succeed In Turning On beep \r\n",
            "Failed To Turn On Beep\r\n",
            "Failed To Turn On Beep (Connecting Time Out)\r\n"
        };
        
        public static string[] BeepOFF =
        {
            "Succeed In Turning Off beep \r\n",
            "Failed To Turn Off Beep\r\n",
            "Failed To Turn Off Beep (Connecting Time Out)\r\n"
        };
        

        //get reject list
        public static string[] GetRJList =
        {
            "Succeed In Getting Reject List\r\n",
            "Failed To Get Reject List\r\n",
            "Failed To Get Reject List (Connect Time Out)\r\n",
        };
        

        //get currency list
        public static string[] GetCurrencyList =
        {
            "Succeed In Getting Currency List\r\n",
            "Failed To Get Currency List\r\n",
            "Failed To Get Currency List (Connect Time Out)\r\n",
        };
        

        //version sorting
        public static string[] VersionSortON =
        {
            "Succeed In Turning On Version Sorting\r\n",
            "Failed To Turn On Version Sorting\r\n",
            "Failed To Turn On Version Sorting (Connecting Time Out)\r\n"
        };
        

        public static string[] VersionSortOFF =
        {
            "Succeed In Turning Off Version Sorting\r\n",
            "Failed To Turn Off Version Sorting\r\n",
            "Failed To Turn Off Version Sorting (Connecting Time Out)\r\n"
        };
        

        //Get Sensor States
        public static string[] GetSensorStates =
        {
            "Succeed In Getting Sensor States \r\n",
            "Failed To Get Sensor States\r\n",
            "Failed To Get Sensor States (Connecting Time Out)\r\n"
        };
        

        //Calibration
        public static string[] CISCalibrationStart =
        {
            "Calibration Success\r\n",
            "Failed To Start Calibration\r\n",
            "Failed To Start Calibration (Connecting Time Out)\r\n"
        };
        

        /// <summary>
        /// Both calibration sets use "Calibration Success" as their success text, so success from
        /// either step reads the same. Their failure texts differ: the start set says calibration
        /// could not start, while the check set says calibration failed.
        /// </summary>
        public static string[] CISCalibrationCheck =
        {
            "Calibration Success \r\n",
            "Calibration Failed \r\n",
            "Calibration Failed (Connecting Time Out)\r\n"
        };
        

        //maintenance
        public static string[] MainMotorStart =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };
        

        /// <summary>
        /// Every maintenance set from MainMotorStart through ClutchOff holds the same three generic
        /// texts. The time-out text names no operation, so the message alone does not show which
        /// order was sent.
        /// </summary>
        public static string[] MainMotorStop =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };
        

        public static string[] ImpellerMotorStart =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };
        

        public static string[] ImpellerMotorStop =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };
        

        public static string[] SwitchUp =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };


        public static string[] SwitchDown =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };

        public static string[] BrakeTest =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };

        public static string[] ClutchOn =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };

        public static string[] ClutchOff =
        {
            "Succeed In Executing Order\r\n",
            "Failed To Execute Order\r\n",
            "Connecting Time Out\r\n"
        };
    }

    /// <summary>
    /// State of one request or of one kind of frame from the counter.
    /// </summary>
    public enum CommState
    {
        /// <summary>
        /// Succeed, Failed and Timeout have the values 1, 2 and 3. NoState is first with value 0,
        /// so it is the default, and any field of this type that has never been assigned reads
        /// NoState.
        /// </summary>
        NoState, Succeed, Failed, Timeout
    }

    /// <summary>
    /// Description of CommStateIndex.
    /// </summary>
    public class CommStateIndex
    {
        /// <summary>
        /// The slots are static fields without initializers, so each starts as NoState when the
        /// type loads and changes only when other code assigns it. The class has no instance
        /// members, so an instance carries nothing of its own. Each slot holds a single shared
        /// value, so a newer result for an operation overwrites the one before.
        /// </summary>
        public static CommState HandShackAppEnt1stStep;
        public static CommState HandShackAppEnt2ndStep;
        public static CommState HandShackAppUpgrade;
        public static CommState Start;
        public static CommState NoteCoverOpen;
        public static CommState NoteCoverClose;
        public static CommState BottomCoverClose;
        public static CommState BottomCoverOpen;
        public static CommState SetWorkMode;
        public static CommState SetPreAmount;
        public static CommState SetPrePcs;
        public static CommState SetCurrency;

        /// <summary>
        /// The currency list, head and tail are three separate slots. Each can hold a different
        /// state at the same moment.
        /// </summary>
        public static CommState GetCurrencyList;
        public static CommState GetCurrencyHead;
        public static CommState GetCurrencyTail;

        /// <summary>
        /// The reject list, head and tail are likewise three independent slots.
        /// </summary>
        public static CommState GetRJList;
        public static CommState GetRJHead;
        public static CommState GetRJTail;

        //soft upgrade
        public static CommState HandShackSoftUpgrade;

        //main board upgrade
        public static CommState MainUpGradeEnt;
        public static CommState MainUpGradePrepare;
        public static CommState MainUpGrade1stFram;
        public static CommState MainUpGrading;
        public static CommState MainUpGradeEnd;
        public static CommState MainUpGradeCheck;

        //image board upgrade
        public static CommState ImgUpGradeEnt;
        public static CommState ImgUpGradePrepare;
        public static CommState ImgUpGrade1stFram;
        public static CommState ImgUpGrading;
        public static CommState ImgUpGradeEnd;
        public static CommState ImgUpGradeCheck;


        //set levels
        public static CommState SetMGLvl;
        public static CommState SetMTLvl;
        public static CommState SetUVLvl;
        public static CommState SetIRLvl;
        public static CommState SetDBLvl;

        //query levels
        public static CommState QueryMGLvl;
        public static CommState QueryMTLvl;
        public static CommState QueryUVLvl;
        public static CommState QueryIRLvl;
        public static CommState QueryDBLvl;

        public static CommState SetRJNum;
        public static CommState SetSpeed;

        /// <summary>
        /// These beep slots are named TurnOnBeep and TurnOffBeep, while MsgSet and CmdArr use
        /// BeepON and BeepOFF. A name search for one spelling will not find the others.
        /// </summary>
        public static CommState TurnOnBeep;
        public static CommState TurnOffBeep;

        public static CommState VersionSortON;
        public static CommState VersionSortOFF;

        /// <summary>
        /// This slot is GetSensorStates, matching MsgSet, while the command array in CmdArr is
        /// named GetSensorStatus.
        /// </summary>
        public static CommState GetSensorStates;

        public static CommState CISCalibrationStart;
        public static CommState CISCalibrationCheck;

        public static CommState MainMotorStart;
        public static CommState MainMotorStop;
        public static CommState ImpellerMotorStart;
        public static CommState ImpellerMotorStop;

        public static CommState SwitchUp;
        public static CommState SwitchDown;
        public static CommState BrakeTest;
        public static CommState ClutchOn;
        public static CommState ClutchOff;

        public static CommState ResetMachine;



        /// <summary>
        /// The serial-number list uses two slots, one for the start and one for the list itself.
        /// </summary>
        public static CommState GetSNListStart;
        public static CommState GetSNList;


        /// <summary>
        /// The range data uses three slots, for the request, head and tail, on the same pattern as
        /// the currency and reject lists.
        /// </summary>
        public static CommState GetRangeData;
        public static CommState GetRangeDataHead;
        public static CommState GetRangeDataTail;
    }

    /// <summary>
    /// Holds one byte array per command, from two to five bytes long. Each field refers to a single
    /// shared array, so writing into its bytes, rather than sending a copy, changes the command for
    /// every later user in the program.
    /// </summary>
    public static class CmdArr
    {
        /// <summary>
        /// HandShack is the only command whose first and second bytes are equal.
        /// </summary>
        public static byte[] HandShack = { 1, 1 };
        public static byte[] Start = { 0x7, 0x1 };

        /// <summary>
        /// The four cover arrays share their first byte and differ only in the second, which counts
        /// 1 to 4. The Debug cover arrays further down use the same second-byte count under a
        /// different first byte.
        /// </summary>
        public static byte[] NoteCoverOpen = { 0x8, 0x1 };
        public static byte[] NoteCoverClose = { 0x8, 0x2 };
        public static byte[] BottomCoverOpen = { 0x8, 0x3 };
        public static byte[] BottomCoverClose = { 0x8, 0x4 };

        public static byte[] SetWorkMode = { 0x4, 0x0 };
        public static byte[] SetPrePcs = { 0x5, 0x0 };
        /// <summary>
        /// SetPreAmount is five bytes with four trailing zero bytes, while SetWorkMode, SetPrePcs
        /// and SetCurrency are two bytes with one trailing zero. Any write into those zero bytes
        /// changes the shared array itself.
        /// </summary>
        public static byte[] SetPreAmount = { 0x6, 0x0, 0x0, 0x0, 0x0 };
        public static byte[] SetCurrency = { 0x3, 0x0 };

        public static byte[] GetCurrencyList = { 0x9, 0x1 };



        //soft upgrade
        public static byte[] HandShackSoftUpgrade = { 0xc0, 0x1 };

        //main board upgrade
        public static byte[] MainUpGradeEnt = { 0xd0, 0x1, 0x0, 0x0 };
        public static byte[] MainUpGradePrepare = { 0xd0, 0x2, 0x0, 0x0 };
        public static byte[] MainUpGrade1stFram = { 0xd0, 0x3, 0x0, 0x0 };
        /// <summary>
        /// MainUpGrading and ImgUpGrading are two bytes long, unlike the four-byte arrays around
        /// them in each upgrade group.
        /// </summary>
        public static byte[] MainUpGrading = { 0xd0, 0x4};
        public static byte[] MainUpGradeEnd = { 0xd0, 0x5, 0x0, 0x0 };
        public static byte[] MainUpGradeCheck = { 0xd0, 0x6, 0x0, 0x0 };

        //image board upgrade
        public static byte[] ImgUpGradeEnt = { 0xd0, 0x8, 0x0, 0x0 };
        public static byte[] ImgUpGradePrepare = { 0xd0, 0x9, 0x0, 0x0 };
        public static byte[] ImgUpGrade1stFram = { 0xd0, 0xb, 0x0, 0x0 };
        public static byte[] ImgUpGrading = { 0xd0, 0xc};
        public static byte[] ImgUpGradeEnd = { 0xd0, 0xd, 0x0, 0x0 };
        public static byte[] ImgUpGradeCheck = { 0xd0, 0xe, 0x0, 0x0 };



        //set levels
        public static byte[] SetMGLvl = { 0x14, 0x1, 0x1, 0x0 };
        /// <summary>
        /// The level arrays number their second byte 1 to 5 in the order MG, MT, DB, IR, UV.
        /// CommStateIndex and MsgSet declare the same kinds in other orders, so match entries by
        /// name, never by position. Every set-level array carries 1 as its third byte and 0 as its
        /// fourth.
        /// </summary>
        public static byte[] SetMTLvl = { 0x14, 0x2, 0x1, 0x0 };
        public static byte[] SetDBLvl = { 0x14, 0x3, 0x1, 0x0 };
        public static byte[] SetIRLvl = { 0x14, 0x4, 0x1, 0x0 };
        public static byte[] SetUVLvl = { 0x14, 0x5, 0x1, 0x0 };

        //query levels
        public static byte[] QueryMGLvl = { 0x14, 0x1, 0x2, 0x1 };
        /// <summary>
        /// Query arrays use the same second-byte numbering as the set-level arrays. They differ in
        /// carrying 2 as the third byte and 1 as the fourth.
        /// </summary>
        public static byte[] QueryMTLvl = { 0x14, 0x2, 0x2, 0x1 };
        public static byte[] QueryDBLvl = { 0x14, 0x3, 0x2, 0x1 };
        public static byte[] QueryIRLvl = { 0x14, 0x4, 0x2, 0x1 };
        public static byte[] QueryUVLvl = { 0x14, 0x5, 0x2, 0x1 };

        public static byte[] ResetMachine = { 0x13, 0x1};


        /// <summary>
        /// SetRJNum is three bytes and SetSpeed is two, each ending in a zero byte.
        /// </summary>
        public static byte[] SetRJNum = { 0x17, 0x1, 0x0 };
        public static byte[] SetSpeed = { 0x12, 0x0 };

        public static byte[] BeepON = { 0xe, 0x1};
        public static byte[] BeepOFF = { 0xe, 0x2 };

        public static byte[] DebugNoteCvrOpen = { 0x11, 0x1 };
        public static byte[] DebugNoteCvrClose = { 0x11, 0x2 };
        public static byte[] DebugBottomCvrOpen = { 0x11, 0x3 };
        public static byte[] DebugBottomCvrClose = { 0x11, 0x4 };

        public static byte[] GetSoftwareVersion = { 0xf, 0x1 };

        public static byte[] GetRJList = { 0xa, 0x1 };

        public static byte[] VersionSortON = { 0x15, 0x1 };
        public static byte[] VersionSortOFF = { 0x15, 0x2 };

        public static byte[] GetSensorStatus = { 0xd, 0x1 };

        public static byte[] CISCalibrationStart = { 0x10, 0x1 };
        public static byte[] CISCalibrationCheck = { 0x10, 0x2 };

        /// <summary>
        /// The maintenance arrays share a first byte. Within each start/stop or up/down pair the
        /// second byte is the same, and the third byte is 1 for the first of the pair and 2 for the
        /// second. BrakeTest stands alone, with a third byte of 1.
        /// </summary>
        public static byte[] MainMotorStart = { 0x16, 0x3, 0x1};
        public static byte[] MainMotorStop = { 0x16, 0x3, 0x2 };

        public static byte[] SwitchUp = { 0x16, 0x4, 0x1};
        public static byte[] SwitchDown = { 0x16, 0x4, 0x2 };

        public static byte[] ImpellerMotorStart = { 0x16, 0x5, 0x1 };
        public static byte[] ImpellerMotorStop = { 0x16, 0x5, 0x2 };

        public static byte[] BrakeTest = { 0x16, 0x1, 0x1 };
        /// <summary>
        /// ClutchOn and ClutchOff form one more such pair, with second byte 2 and third bytes 1 and
        /// 2.
        /// </summary>
        public static byte[] ClutchOn = { 0x16, 0x2, 0x1 };
        public static byte[] ClutchOff = { 0x16, 0x2, 0x2 };

    }

    /// <summary>
    /// Description of CurrencyInfo.
    /// </summary>
    public static class CurrencyInfo
    {
        /// <summary>
        /// A single shared text value that begins empty. Whichever code assigns it last decides
        /// what every reader sees.
        /// </summary>
        public static string code = "";
    }

    /// <summary>
    /// Description of FormRefreshEnable.
    /// </summary>
    public class FormRefreshEnable
    {
        /// <summary>
        /// Each flag is one shared bool that begins false and stays false until other code sets it.
        /// </summary>
        public static bool DgvCountList = false;

        public static bool SNBox = false;

        public static bool RangeData = false;

    }

    /// <summary>
    /// Description of MachineState.
    /// </summary>
    public class MachineState
    {
        /// <summary>
        /// A shared unsigned counter that begins at 0. In an unchecked context, incrementing past
        /// uint.MaxValue wraps it to 0, and decrementing from 0 wraps it to 4294967295.
        /// </summary>
        public static uint ConnectingCnt = 0;
    }

    /// <summary>
    /// Description of Time.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// A shared text value that begins empty. Any assignment replaces it for every reader in
        /// the program.
        /// </summary>
        public static string tim = "";
    }
}
