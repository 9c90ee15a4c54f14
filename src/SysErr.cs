namespace UpperMonitor
{
    public enum SysErr
    {
        NoErr         //无错误
       , SPRdErr       //串口读错误
       , SPDataErr     //数据错误
       , SPWrBuffTooLong //写数据指令发射区域长于buff区
    }


}
