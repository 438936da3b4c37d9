/*
 * Stand-in for a game platform's client program, which the box installs from the platform's download
 * and starts with the platform's game address. There is no game: the window only shows that address.
 */
using System;
using System.Windows.Forms;

namespace GameClient
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form form = new Form() { Text = "GameClient", Width = 600, Height = 200 };
            form.Controls.Add(new Label() { Dock = DockStyle.Fill, Text = args.Length > 0 ? args[0] : string.Empty });
            Application.Run(form);
        }
    }
}
