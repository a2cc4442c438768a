/*
 * Holds shared settings and small UI helpers: message boxes titled with the application name,
 * tolerant integer parsing and rank colouring of labels.
 */
using System.Windows.Forms;
using System.Drawing;

namespace OddsBoard
{
	class Common
	{
		public static double BetEnableOdds = 5.0;
		public static readonly string DateTimeFormat = "yyyy-MM-dd HH:mm";

		public static void ShowErrorMessage(string msg)
		{
			MessageBox.Show( msg, CurrentApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		public static DialogResult ShowWarningMessage(string msg)
		{
			return MessageBox.Show( msg, CurrentApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
		}

		public static int ToInt(string str, int defaultVal = 0)
		{
			int result;
			// Any parse failure, including null or out-of-range text, returns the default instead
			// of throwing.
			try {
				result = int.Parse(str);
			} catch {
				result = defaultVal;
			}
			return result;
		}
		public static void ShowErrorMessageWithControl(string msg, Control ctl, ErrorProvider provider)
		{
			ShowErrorMessage(msg);
			// Clearing first leaves the error icon on this control only.
			provider.Clear();
			provider.SetError(ctl, msg);
		}

		public static void SetLabelRankColor(Label lbl, int rank, bool isGraph = false)
		{
			// Ranks 1 to 3 get their own colours; any other rank falls back to silver in graph
			// mode and to transparent otherwise.
			if (rank == 1) {
				lbl.BackColor = Color.Yellow;
			} else if (rank == 2) {
				lbl.BackColor = Color.Aquamarine;
			} else if (rank == 3) {
				lbl.BackColor = Color.LimeGreen;
			} else {
				lbl.BackColor = isGraph ? Color.Silver : Color.Transparent;
			}
		}
	}
}
