using System;

namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 辅助功能版本的价格
    /// </summary>
    [Serializable]
    public class AssistPrice : IAssistPrice
    {
        public string ID { get; set; }
    }
}
