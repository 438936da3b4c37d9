using PriraRo.Web.Vo;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 安装、更新或卸载辅助
    /// </summary>
    public class FormProgress : FormSetupWxplay
    {
        public FormProgress(GameSetupInfo info, bool isUnInstall)
            : base(info, isUnInstall)
        {
        }

        public FormProgress(GameSetupInfo info)
            : base(info, false)
        {
        }
    }
}
