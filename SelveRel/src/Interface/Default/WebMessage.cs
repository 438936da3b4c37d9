namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 服务器消息，Value 为 ServiceRetData 的 JSON
    /// </summary>
    public class WebMessage
    {
        public string Value { get; set; }
    }
}
