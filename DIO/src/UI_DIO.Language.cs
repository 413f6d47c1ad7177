/*
 * Sets this dialog's control captions in the chosen language, by mIO's ID.
 */
namespace LANNOTRA
{
    public partial class UI_DIO
    {
        private void LoadUILanguage()
        {
            Utility.LoadUILanguage(this, mIO.ID);
        }
    }
}
