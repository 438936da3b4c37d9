using System.Windows.Forms;
using PriraRo.Web.Vo;

namespace PriraRo.Web.Controls
{
    /// <summary>
    /// 游戏选项卡的内容
    /// </summary>
    public class GameList : UserControl
    {
        public GameList(GameSetupInfo info)
        {
            Info = info;
        }

        public GameSetupInfo Info { get; private set; }
    }
}
