// Stand-in for Infralution.Licensing (Infralution Licensing System): the licence types the code
// holds. No licence can be had here, so no EncryptedLicense is ever made and the program stays in
// trial mode.
namespace Infralution.Licensing
{
	/// <summary>
	/// A licence as the code reads it: its key and its product information.
	/// </summary>
	public class EncryptedLicense
	{
		/// <summary>
		/// The licence key.
		/// </summary>
		public string LicenseKey { get; private set; }

		/// <summary>
		/// The product information stored in the licence ('|'-separated).
		/// </summary>
		public string ProductInfo { get; private set; }

		private EncryptedLicense()
		{
		}
	}
}
