namespace SelnoVo.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// Xamarin Editor control.
    /// </summary>
    public class ExtendedEditorControl : Editor
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExtendedEditorControl()
        {

        }
    }
}
