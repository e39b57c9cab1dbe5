// Stand-in for the product's licence validator, compiled into BestCommonObj. The real validator
// cannot be written without making keys, so this one refuses every key: it answers
// LicenseKeyStatus.LICENSE_NOT_VALID and leaves the key as it was given.
namespace BestCommonObj
{
	public class LicenseKey
	{
		public static int IsValidLicensedKey(int nProductNumber, string strKey, ref string strNewKey, ref string strInfo)
		{
			strNewKey = strKey;
			strInfo = "The license key is not valid.";
			return (int)LicenseKeyStatus.LICENSE_NOT_VALID;
		}
	}
}
