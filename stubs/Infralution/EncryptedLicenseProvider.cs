// Stand-in for Infralution.Licensing.EncryptedLicenseProvider (Infralution Licensing System).
// It grants no licence: GetLicense always returns null, which callers treat as trial mode.
namespace Infralution.Licensing
{
	/// <summary>
	/// Licence provider that never finds or accepts a licence.
	/// </summary>
	public class EncryptedLicenseProvider
	{
		/// <summary>
		/// Returns the installed licence; there is none, so always null.
		/// </summary>
		public EncryptedLicense GetLicense()
		{
			return null;
		}
	}
}
