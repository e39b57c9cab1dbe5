/*
 * Enumerations for a diff line's state and for outcomes of checking a license key.
 */
namespace BestCommonObj
{
	public enum LineStatus {Normal, Changed, Added, Deleted}
	public enum LicenseKeyStatus
	{
		LICENSE_UNLIMITED,
		LICENSE_TRIAL_NOT_EXPIRED,
		LICENSE_TRIAL_START_DATE_NOT_SET,
		LICENSE_TRIAL_EXPIRED,
		LICENSE_NOT_VALID,
		LICENSE_START_DATE_AHEADOF_NOW
	}
}
