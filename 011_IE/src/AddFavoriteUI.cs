using System.Windows.Forms;
using IE.Favorites;

namespace IE
{
    /// <summary>
    /// 添加收藏：名称可改，地址为当前网页
    /// </summary>
    class AddFavoriteUI : SettingUI
    {
        private readonly TextBox txtName;

        public AddFavoriteUI(string title, string url) : base("添加收藏", 420, 110, "添加(A)")
        {
            TableLayoutPanel table = NewTable();
            txtName = AddRow(table, "名称(N):", new TextBox { Text = title, Width = 300 });
            AddRow(table, "地址:", new Label { Text = url, AutoSize = true });
            Controls.Add(table);
            table.BringToFront();
            // The address is fixed when the dialog opens. The name is copied in only when OK is
            // pressed.
            Favorite = new FavoriteWebUrl { UrlAddress = url };
        }

        /// <summary>
        /// 添加后的收藏项(名称取自名称框)
        /// </summary>
        public FavoriteWebUrl Favorite { get; }

        protected override void Accept()
        {
            // This replaces the base SaveSettings. The caller stores the favorite itself.
            Favorite.UrlName = txtName.Text;
        }
    }
}
