/*
 * Holds one shared operation logger that the whole program writes through.
 */
namespace UpperMonitor
{
    public class GlobalObject
    {
        public static OperateLog Log = new OperateLog();   // 日志类
    }
}
