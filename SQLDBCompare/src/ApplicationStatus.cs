using System;
using BestCommonObj;

namespace SQLDBCompare
{
	/// <summary>
	/// License states under the names CompareDataDlg uses, mapped onto the LicenseKeyStatus codes
	/// that CompareDatabaseOptionDlg.m_nVersionStatus holds. CompareDataDlg blocks the first three
	/// as the main window blocks 3, 4 and 5. After REG_STATUS_TRIAL_EXPIRED it shows the license
	/// dialog and goes on unless the answer is Yes, which is how the main window treats a running
	/// trial, so it is the trial code (1); the expired trial (3) is already among those blocked.
	/// </summary>
	public class ApplicationStatus
	{
		public const int REG_STATUS_EXPIRED = (int)LicenseKeyStatus.LICENSE_TRIAL_EXPIRED;
		public const int REG_STATUS_INVALID_KEY = (int)LicenseKeyStatus.LICENSE_NOT_VALID;
		public const int REG_INVALID_COMPUTER_ID_KEY = (int)LicenseKeyStatus.LICENSE_START_DATE_AHEADOF_NOW;
		public const int REG_STATUS_TRIAL_EXPIRED = (int)LicenseKeyStatus.LICENSE_TRIAL_NOT_EXPIRED;
	}
}
