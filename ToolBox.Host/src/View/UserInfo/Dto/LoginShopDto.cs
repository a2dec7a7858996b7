/*
 * Serializable record of a saved phone login, with password and two checkbox flags.
 */
using System;

namespace ToolBox.Host.View.UserInfo.Dto
{
    [Serializable]
    public class LoginShopDto
    {
        public string Phone { get; set; }

        public string Password { get; set; }

        public bool IsChecked { get; set; } 

        public bool AutoLogin { get;  set; }
    }
}
