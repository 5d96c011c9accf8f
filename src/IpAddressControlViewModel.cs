/*
 * Edits an IP address parameter. Text is parsed into an IPAddress value, and a parse failure marks
 * the control invalid without changing the stored address.
 */
using System.Net;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// A <see cref="IPAddress"/> <see cref="TypedParameterControlViewModel{TValue}"/> implementation of the view model.
    /// </summary>
    public class IpAddressControlViewModel : TypedParameterControlViewModel<IPAddress>
    {
        /// <summary>
        /// Return ip address in a provided text format.
        /// </summary>
        /// <param name="value">Address in a text format.</param>
        public override void ApplyValueFromString(string value)
        {
            // Accepts any text IPAddress.TryParse accepts. On success Valid becomes true and the
            // error is cleared to an empty string, and each of these writes can recompute State.
            if (IPAddress.TryParse(value, out IPAddress ipAddress))
            {
                this.Value = ipAddress;
                this.Valid = true;
                this.ValidatorError = string.Empty;
            }
            else
            {
                // Value keeps the last good address, so ConvertValueToString still returns it
                // while the control shows the error.
                this.Valid = false;
                this.ValidatorError = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Parameter value {0} is invalid IP address format.", value);
            }
        }

        /// <summary>
        /// Converts the current IP address to <see cref="string"/>
        /// </summary>
        /// <returns>IP address as a <see cref="string"/></returns>
        public override string ConvertValueToString()
        {
            // Null while no address has been set.
            return this.Value?.ToString();
        }

        /// <summary>
        /// Constructs a new <see cref="IpAddressControlViewModel"/>
        /// </summary>
        public IpAddressControlViewModel()
        {
        }
    }
}
