using System.Collections.Generic;

namespace UpperMonitor
{
    /// <summary>
    /// 下位机向上位机发送数据的协议
    /// </summary>
    public enum CommonSetButton
    {
        //普通的发送/接收
        NoBtn       //无点击
        ,HandShack  //按下“握手”按钮
        ,Start    // “#### Start ####”
        ,Reject     //“Reject”
        ,List       //“Coin List”
        , NoteCoverOpen        // / 上钞口盖打开
        , NoteCoverClose        // / 上钞口盖关闭
        , BottomCoverOpen       // / 底部清钞门打开
        , BottomCoverClose      // / 底部清钞门关闭
        ,SetWorkMode       // / 设置模式
        ,SetPreAmount   // / 设置预制数量
        ,SetPrePcs     // / 修改预制枚数
        , SetCurrency
        ,GetCurrencyList
        ,GetRJList
            //排序
        ,VersionSortON
        ,VersionSortOFF

    }
}
