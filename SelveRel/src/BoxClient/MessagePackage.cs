namespace SelveRel.BoxClient
{
    /// <summary>
    /// 一条盒子消息：发送方名称、功能代码和数据（JSON，Is7z 时为压缩后的 JSON）
    /// </summary>
    public class MessagePackage
    {
        public string ClientName { get; set; }

        public int Code { get; set; }

        public byte[] Data { get; set; }

        public bool Is7z { get; set; }
    }
}
