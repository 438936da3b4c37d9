using System.Data;

namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 服务器返回的结果：Code 小于 0 为错误
    /// </summary>
    public class ServiceRetData
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public string DebugMessage { get; set; }

        public object OtherData { get; set; }

        public DataSet Data { get; set; }
    }
}
