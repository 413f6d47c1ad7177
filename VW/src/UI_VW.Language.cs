/*
 * Passes this dialog and its module's ID to Utility.LoadUILanguage.
 */
namespace LANNOTRA
{
    public partial class UI_VW
    {
        private void LoadUILanguage()
        {
            Utility.LoadUILanguage(this, mIO.ID);
        }
    }
}
