namespace LSocket.cmd
{
    /// <summary>
    /// 客户端向服务器端发送的命令ID
    /// </summary>
    public class CommandID
    {
        /// <summary>
        /// 测试
        /// </summary>
        public const int MSG_NET_TEST = 50;
        /// <summary>
        /// 获得抓豆机信息
        /// </summary>
        public const int MSG_NET_GETBEAN = 1;
        /// <summary>
        /// 开始游戏
        /// </summary>
        public const int MSG_NET_STARTGAME = 0;
    }
}
