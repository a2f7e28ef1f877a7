namespace GalnoLio.Blazor.Common.Controls.Bootstrap
{
    /// <summary>
    /// An enum value used to determine the input style of a boolean control.
    /// </summary>
    public enum BootstrapBooleanInputStyle
    {

        /// <summary>
        /// Normal maps to form-check classes; Custom and Switch both map to custom-control classes.
        /// </summary>
        Normal,

        Custom,

        Switch
    }
}
