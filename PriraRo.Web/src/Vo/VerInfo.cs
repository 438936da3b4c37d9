/*
 * One helper version reported by the server, filled from a VerInfo row.
 */
namespace PriraRo.Web.Vo
{
    /// <summary>
    /// 服务器上的辅助版本
    /// </summary>
    public class VerInfo
    {
        public string ID { get; set; }

        public string GameAssistName { get; set; }

        public string Ver { get; set; }
    }
}
