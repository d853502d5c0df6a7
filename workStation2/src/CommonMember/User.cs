/*
 * Represents the logged-in user: language name and object, permission level, identity text,
 * company and a company object. Assigning level also updates the main form's level label and the
 * shared user's identity with localized text. For that reason cf.MainForm, cf.User and
 * bc.SystemLanguageObject must all be set before the first assignment.
 */
using System.Reflection;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Company;
using workStation2.Language;

namespace workStation2.CommonMember
{
    public class User
    {
        /// <summary>
        /// 当前工作站使用的语言
        /// </summary>
        public string language_name;
        /// <summary>
        /// 当前工作站使用的语言对象
        /// </summary>
        public Chinese language;
        /// <summary>
        /// 当前用户权限等级
        /// 1、普通用户；2、管理员；3：超级管理员
        /// </summary>
        int _level;
        public int level
        {
            get { return _level; }
            // Levels 1 to 3 match bc.level_user, level_admin and level_super_admin, and any other
            // number, including 0 or a negative, shows the unverified label. The identity is
            // written to cf.User, not to this instance unless it is cf.User.
            set
            {
                BaseLanguage bl = bc.SystemLanguageObject;

                _level = value;
                switch (_level)
                {
                    case 1:
                        cf.MainForm.label_user_level.Text = bl.GetProperty("regular_user");
                        cf.User.identity = bl.GetProperty("regular_user");
                        break;
                    case 2:
                        cf.MainForm.label_user_level.Text = bl.GetProperty("manager");
                        cf.User.identity = bl.GetProperty("manager");
                        break;
                    case 3:
                        cf.MainForm.label_user_level.Text = bl.GetProperty("developer");
                        cf.User.identity = bl.GetProperty("developer");
                        break;
                    default:
                        cf.MainForm.label_user_level.Text = bl.GetProperty("unverified_user");
                        cf.User.identity = bl.GetProperty("unverified_user");
                        break;
                }
            }
        }
        /// <summary>
        /// 当前用户身份
        /// </summary>
        public string identity;
        /// <summary>
        /// 当前用户所在单位
        /// </summary>
        public string company;
        public Pelreto company_object;
    }
}
