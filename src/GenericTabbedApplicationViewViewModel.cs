namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// <see cref="ViewModelElement"/> of the <see cref="GenericTabbedApplicationViewController"/>.
    /// </summary>
    public class GenericTabbedApplicationViewViewModel : TabbedApplicationViewViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructs a new <see cref="GenericTabbedApplicationViewViewModel"/>
        /// </summary>
        public GenericTabbedApplicationViewViewModel()
        {
        }
        #endregion //Constructor
    }
}
