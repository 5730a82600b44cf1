// Stand-in for the maker's licence library (Evmeto.Management), which is not to be had here.
// It knows no key and no date that it accepts: every validation is refused.
namespace Evmeto.Management
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Validates the product key of a licensed cmdlet; this stand-in always refuses.
    /// </summary>
    public class LicenseValidator
    {
        /// <summary>
        /// Throws a <see cref="LicenseException"/>: no valid licence can be found for the key.
        /// </summary>
        public void Validate(string productKey, DateTime releaseDate)
        {
            throw new LicenseException(typeof(LicenseValidator), this,
                "No valid licence was found for this product.");
        }
    }
}
