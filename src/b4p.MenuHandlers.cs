/*
 * Handles the main form's menu and button events, along with two jobs behind them: filling the
 * country list from a regional page and offering a newer program version. Each sub catches any
 * exception, reports it through ShowError with its own name and returns an empty string, so
 * failures stop at the sub. In browseregional the numeric working values are kept as
 * invariant-culture strings and parsed back each time they are used.
 */
using System;
using System.Windows.Forms;

namespace Dbasic
{
    /// <summary>
    /// The about, forecast, minimise and theme menu subs, the update check and the country browse.
    /// </summary>
    public partial class b4p
    {

        private string __main_browseregional(string var__main_rss)
		{
        string segmentLength = "";
        string endPos = "";
        string countryPath = "";
        string startPos = "";
        string tagPos = "";
        string nameLength = "";
        string nextPos = "";
        
         try{
        this.__main_al2.Clear();
        this.__main_cbxcountry.Items.Clear();
        // The country links stand between the "yw-regionalloc" marker and the next "</div>". Each
        // link's path goes to __main_al2 and its name to __main_cbxcountry at the same position.
        startPos = var__main_rss.IndexOf( "yw-regionalloc" , 0).ToString(cul);
        // If the marker is missing, startPos is -1 and IndexOf is asked to start at -1, which
        // throws, and the catch reports it.
        endPos = var__main_rss.IndexOf( "</div>" , (int) ((startPos == "") ? 0d : double.Parse( startPos , cul ))).ToString(cul);
        // Links are read while the next "href=" starts before the "</div>". The last link in the
        // block is therefore read only if some "href=" follows the block. Without one, nextPos is
        // -1, a negative length reaches Substring and the exception ends in the catch.
        do
        {
        startPos = var__main_rss.IndexOf( "href=" , (int) ((startPos == "") ? 0d : double.Parse( startPos , cul ))).ToString(cul);
        nextPos = var__main_rss.IndexOf( "href=" , (int) (((startPos == "") ? 0d : double.Parse( startPos , cul )) + 7d)).ToString(cul);
        segmentLength = (((nextPos == "") ? 0d : double.Parse( nextPos , cul )) - ((startPos == "") ? 0d : double.Parse( startPos , cul ))).ToString(cul);
        // The +7 skips "href=", the opening quote and one more character, so the stored path
        // starts one character into the link.
        var__main_txt = this.Other.SubString(var__main_rss,(int) (((startPos == "") ? 0d : double.Parse( startPos , cul )) + 7d),(int) ((segmentLength == "") ? 0d : double.Parse( segmentLength , cul )));
        // tagPos is one before the first ">", at the closing quote. For txt = ab">Xy</a> the ">"
        // is at 3, so tagPos is 2 and the path is "ab". The "<" is at 6, so the name length is 6 -
        // 2 - 2 = 2, and the name starts at 4, giving "Xy".
        tagPos = (var__main_txt.IndexOf( ">" , 1) - 1d).ToString(cul);
        countryPath = this.Other.SubString(var__main_txt,0,(int) ((tagPos == "") ? 0d : double.Parse( tagPos , cul )));
        this.__main_al2.Add(countryPath);
        nameLength = (var__main_txt.IndexOf( "<" , (int) ((tagPos == "") ? 0d : double.Parse( tagPos , cul ))) - ((tagPos == "") ? 0d : double.Parse( tagPos , cul )) - 2d).ToString(cul);
        this.__main_cbxcountry.Items.Add(this.Other.SubString(var__main_txt,(int) (((tagPos == "") ? 0d : double.Parse( tagPos , cul )) + 2d),(int) ((nameLength == "") ? 0d : double.Parse( nameLength , cul ))));
        // Backing up 7 makes the next search for "href=" land on nextPos again, so each link is
        // parsed exactly once.
        startPos = (((nextPos == "") ? 0d : double.Parse( nextPos , cul )) - 7d).ToString(cul);
        }
        while( ((nextPos == "") ? 0d : double.Parse( nextPos , cul )) <= ((endPos == "") ? 0d : double.Parse( endPos , cul )) );
        // Selecting the first country loads its cities.
        this.__main_cbxcountry.SelectedIndex = 0;
        return "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_browseregional");
             return "";
        }
        }

		private string __main_cbxsettingstheme_selectionchanged(string var__main_index, string var__main_value) {
			try {
				// Read by __main_updateglobalvariables when the settings are saved.
				var__main_newthemedir = var__main_value;
				return "";
			}
			catch(Exception exc) {
				ShowError(exc, "__main_cbxsettingstheme_selectionchanged");
				return "";
			}
		}

		private string __main_checkforupdate() {
			string var__main_latestversion = "";
			try {
				// Remove comes before Add because Hashtable.Add throws on a key that is already
				// present. The new response is also entered in htShemotAzamim under its name, so
				// MetapelEruim can find the subs for its events.
				htControls.Remove("__main_response");
				__main_response = new HTTP.WebResponse();
				htControls.Add("__main_response", __main_response);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_response)) {
					CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
				}
				// The version address answers with the newest public version.
				var__main_latestversion = __main_webrequest(var__main_programversionurl).Trim();
				// The offer appears only when the answer is non-empty and differs, by ordinal
				// comparison, from the public version, whether older or newer.
				// (int)DialogResult.Yes is 6, so the cab is fetched only on Yes.
				if (!LCompareEqual(var__main_latestversion, "") && !LCompareEqual(var__main_latestversion, var__main_programpublicversion) && ((int)MessageBox.Show("Get version " + var__main_latestversion + "?", var__main_programname, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul) == "6") {
					__main_getupdate(var__main_programcaburl);
				}
				return "";
			}
			catch(Exception exc) {
				ShowError(exc, "__main_checkforupdate");
				return "";
			}
		}

		private string __main_imgcurrent_click() {
			try {
				__main_refreshweather("0");
				return "";
			}
			catch(Exception exc) {
				ShowError(exc, "__main_imgcurrent_click");
				return "";
			}
		}

		private string __main_mnuabout_click() {
			try {
				// A null entry 39 gives an empty second line instead of failing.
				__main_txtabout.Text = (var__main_programname + " " + var__main_programversion + "\r\n" + (var__main_text[39] ?? ""));
				__main_pnlabout.Visible = bool.Parse("true".ToLower(cul));
				__main_pnlabout.BringToFront();
				return "";
			}
			catch(Exception exc) {
				ShowError(exc, "__main_mnuabout_click");
				return "";
			}
		}

		private string __main_mnuforecast_click() {
			try {
				// The forecast menu does the same as clicking the tomorrow image.
				__main_imgtomorrow_click();
				return "";
			}
			catch(Exception exc) {
				ShowError(exc, "__main_mnuforecast_click");
				return "";
			}
		}

		private string __main_mnumin_click() {
			try {
				// cPPC is compared lower-cased, so "True" also counts; the form is minimised
				// either way.
				if (cPPC.ToLower(cul) == "true") {
					var__main_todayscreen = "1";
				}
				__main_form1.WindowState = FormWindowState.Minimized;
				return "";
			}
			catch(Exception exc) {
				ShowError(exc, "__main_mnumin_click");
				return "";
			}
		}
    }
}
