/*
 * Holds the current user's language, level, identity text and company; setting level also updates
 * the main form's level label with text from the matching language.
 */
using workStation2.Company;
using workStation2.Language;
using workStation2.CommonField;

using static workStation2.CommonField.AppState;

namespace workStation2.CommonMember
{
    public class User
    {
        public string language_name;
        public Chinese language;

        private int _level;

        public int level
        {
            get { return _level; }
            // The setter works through AppState rather than this instance. It takes language_name
            // from AppState.User, looks it up in dict_language and writes identity on
            // AppState.User, so AppState.User, dict_language and MainForm must all be set first. A
            // name missing from dict_language throws KeyNotFoundException before _level changes.
            // Example: level 2 shows the "manager" text, while 0 or 4 show "unverified_user".
            set
            {
                string name = AppState.User.language_name;
                BaseLanguage language = dict_language[name];
                _level = value;
                switch (_level)
                {
                    case 1:
                        AppState.MainForm.label_user_level.Text = language.GetProperty("regular_user");
                        AppState.User.identity = language.GetProperty("regular_user");
                        break;
                    case 2:
                        AppState.MainForm.label_user_level.Text = language.GetProperty("manager");
                        AppState.User.identity = language.GetProperty("manager");
                        break;
                    case 3:
                        AppState.MainForm.label_user_level.Text = language.GetProperty("developer");
                        AppState.User.identity = language.GetProperty("developer");
                        break;
                    default:
                        AppState.MainForm.label_user_level.Text = language.GetProperty("unverified_user");
                        AppState.User.identity = language.GetProperty("unverified_user");
                        break;
                }
            }
        }
        public string identity;

        public string company;
        public Pelreto company_object;
    }
}
