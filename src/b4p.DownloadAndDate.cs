/*
 * Holds event handlers and helpers for a form-based program: downloading a URL into a file under
 * b4pdir with a progress bar, cutting text out between two markers, turning a date string into
 * localized lines, drawing scaled text, and reacting to clicks and selection changes. Values
 * mostly move as strings through shared fields; numbers are parsed with cul, and "" is read as 0.
 * Several methods share one recovery pattern. Once error is set to 1, an exception stores error in
 * the method's own err__ counter, copies its locals into localVars and calls the method again.
 * That second call sees the counter at 1, resets it to 0 and takes a short exit path instead of
 * redoing the work.
 */
using System;
using System.Drawing;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Switches form3 from searching to viewing: the search panel and save button hide, while
		/// the description label and close button show. After __main_setlandscapemode both buttons
		/// occupy the same rectangle, so only one of them is visible at a time.
		/// </summary>
		private string __main_btnlocationsave_click() {
			try {
				
				__main_pnlsearchlocations.Visible = bool.Parse("false".ToLower(cul));
				__main_lbllocationdescription.Visible = bool.Parse("true".ToLower(cul));
				__main_frm3btnclose.Visible = bool.Parse("true".ToLower(cul));
				__main_btnlocationsave.Visible = bool.Parse("false".ToLower(cul));
				__main_form3.Refresh();
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_btnlocationsave_click");
				return "";
			}
		}
		private string __main_evtformactivated_newevent() {
			try {
				
				// cPPC is compared as the lowercase text "true". On that platform a pending
				// todayscreen value of "1" is cleared to "0" when this event fires; elsewhere it
				// is left unchanged.
				if(cPPC.ToLower(cul) == "true" && LCompareEqual(var__main_todayscreen,"1")) {
					var__main_todayscreen = "0";
				}
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_evtformactivated_newevent");
				return "";
			}
		}
		private string __main_downloadfile(string var__main_localfile, string var__main_url) {
			string __return_value = "";
			string bytesRead = "";
			int error = 0;
			bool resume = false;
			try {
				// On the retried call err__main_downloadfile is 1, so it is cleared and resume
				// skips the whole transfer. The method then only hides the progress bar and closes
				// a file stream left open by the failed run.
				if(0 < err__main_downloadfile) {
					bytesRead = localVars[0];
					if(1 == err__main_downloadfile) {
						err__main_downloadfile = 0;
						resume = true;
					}
				}
				if(!resume) {
					// From here on, an exception leads to the retry path rather than to ShowError.
					error = 1;
					__main_progressbar.Enabled = bool.Parse("true".ToLower(cul));
					__main_progressbar.Visible = bool.Parse("true".ToLower(cul));
					__main_form1.Refresh();
					// Each object is stored under a fixed name in htControls after any earlier
					// entry of that name is removed. It is also recorded once in htShemotAzamim,
					// keyed by the object itself.
					htControls.Remove("__main_response");
					__main_response = new HTTP.WebResponse();
					htControls.Add("__main_response", __main_response);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_response)) {
						CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
					}
					htControls.Remove("__main_request");
					__main_request = new HTTP.WebRequest(var__main_url);
					htControls.Add("__main_request", __main_request);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_request)) {
						CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
					}
					__main_response.Value = __main_request.GetResponse();
					htControls.Remove("__main_reader");
					__main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(), bool.Parse("true".ToLower(cul)));
					htControls.Add("__main_reader", __main_reader);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_reader)) {
						CEnhancedObject.htShemotAzamim.Add(__main_reader, "__main_reader");
					}
					// The file opens with Create, which empties an existing file, so no bytes of an
					// older, longer download remain past the new end.
					htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_localfile), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite));
					htControls.Remove("__main_writer");
					// The writer writes to the same stream that is registered as "_main_c1", and
					// that entry is what gets closed through htStreams below.
					__main_writer = new BinaryFile.BinaryFile((System.IO.Stream)htStreams["_main_c1"], bool.Parse("false".ToLower(cul)));
					htControls.Add("__main_writer", __main_writer);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_writer)) {
						CEnhancedObject.htShemotAzamim.Add(__main_writer, "__main_writer");
					}
					// Each read fills at most 4096 bytes of this buffer, and only the count
					// returned is written, so a short final read writes just its own bytes.
					var__main_buffer = new byte[4096];
					// The bar's Maximum is the reported ContentLength. When the server does not
					// send a length (-1), the bar keeps a Maximum of 0 and does not advance.
					__main_progressbar.Maximum = (int)Math.Max(0, __main_response.ContentLength);
					__main_progressbar.Value = 0;
					__main_progressbar.Refresh();
					bytesRead = __main_reader.ReadBytes((byte[])(var__main_buffer), 4096).ToString(cul);
					// The count returned by ReadBytes is carried as text, and the loop stops at
					// the first read that returns 0 ("" also reads as 0).
					while((bytesRead == "" ? 0 : Double.Parse(bytesRead, cul)) > 0) {
						__main_writer.WriteBytes((byte[])(var__main_buffer), 0, (int)(bytesRead == "" ? 0 : Double.Parse(bytesRead, cul)));
						bytesRead = __main_reader.ReadBytes((byte[])(var__main_buffer), 4096).ToString(cul);
						// The progress bar advances by the bytes just read, not the bytes just
						// written, so the read before the loop is never counted. With a 10000-byte
						// body, the reads return 4096, 4096, 1808 and then 0, so the bar stops at 5904.
						__main_progressbar.Value = (int)Math.Min(__main_progressbar.Maximum, __main_progressbar.Value + (bytesRead == "" ? 0 : Double.Parse(bytesRead, cul)));
						__main_progressbar.Refresh();
					}
					// Closing and removing the entry here frees the key "_main_c1", so on a normal
					// finish the check in the shared tail below finds nothing left to close.
					if(htStreams.Contains("_main_c1")) {
						((IStream) htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
		System.GC.Collect();
					}
					__main_response.Close();
					__main_progressbar.Visible = bool.Parse("false".ToLower(cul));
					__main_progressbar.Enabled = bool.Parse("false".ToLower(cul));
					__main_form1.Refresh();
				}
				// These steps run on both the normal and the resumed path. After a failure they
				// hide the bar and close the file stream if the failed run had already opened it.
				__main_progressbar.Visible = bool.Parse("false".ToLower(cul));
				__main_progressbar.Enabled = bool.Parse("false".ToLower(cul));
				__main_form1.Refresh();
				if(htStreams.Contains("_main_c1")) {
					((IStream) htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
	System.GC.Collect();
				}
				__return_value = "";
				return __return_value;
			} catch(Exception e) {
				// Errors raised before error is set to 1 are shown through ShowError; later ones
				// lead to a retry, with only bytesRead saved in localVars.
				if(0 < error) {
					lastError = e;
					err__main_downloadfile = error;
					localVars = new string[]{bytesRead};
					__return_value = __main_downloadfile(var__main_localfile, var__main_url);
					return __return_value;
				} else {
					ShowError(e, "__main_downloadfile");
					return "";
				}
			}
		}
		private string __main_parsexml(string var__main_p, string var__main_t1, string var__main_t2) {
			string __return_value = "";
			string message = "";
			string startIndex = "";
			string endIndex = "";
			string startTagLength = "";
			int error = 0;
			bool resume = false;
			try {
				if(0 < err__main_parsexml) {
					startTagLength = localVars[0];
					endIndex = localVars[1];
					startIndex = localVars[2];
					message = localVars[3];
					if(1 == err__main_parsexml) {
						err__main_parsexml = 0;
						resume = true;
					}
				}
				if(!resume) {
					error = 1;
					// Indices and lengths are kept as text and parsed back to numbers at each use.
					startTagLength = var__main_t1.Length.ToString(cul);
					startIndex = var__main_p.IndexOf(var__main_t1, 0).ToString(cul);
					// A tag found at index 0 counts; a missing one (-1) writes to the error log
					// and returns "".
					if((startIndex == "" ? 0 : Double.Parse(startIndex, cul)) >= 0) {
						// The search for t2 starts after the end of t1, so a t2 that also occurs
						// inside t1 is not found there.
						endIndex = var__main_p.IndexOf(var__main_t2, (int)((startIndex == "" ? 0 : Double.Parse(startIndex, cul)) + (startTagLength == "" ? 0 : Double.Parse(startTagLength, cul)))).ToString(cul);
						// With p "<a>xyz</a>", t1 "<a>" and t2 "</a>": startIndex is 0 and the tag
						// length is 3. endIndex is the position of "</a>" searched from 3, which
						// is 6, so the count passed is 6-0-3=3 and the result is "xyz". Only the
						// first t1 and the first t2 after it are used.
						var__main_p = Other.SubString(var__main_p, (int)((startIndex == "" ? 0 : Double.Parse(startIndex, cul)) + (startTagLength == "" ? 0 : Double.Parse(startTagLength, cul))), (int)((endIndex == "" ? 0 : Double.Parse(endIndex, cul)) - (startIndex == "" ? 0 : Double.Parse(startIndex, cul)) - (startTagLength == "" ? 0 : Double.Parse(startTagLength, cul))));
						__return_value = var__main_p;
						return __return_value;
					}
				}
				// Reached when t1 is absent and on the retried call. p is still the caller's text
				// here, since it is reassigned only after a successful search.
				message = "t1:" + var__main_t1 + " t2:" + var__main_t2 + " xml=" + var__main_p;
				__main_writeerrorlog("ParseXml", message);
				__return_value = "";
				return __return_value;
			} catch(Exception e) {
				// If t2 is missing, IndexOf gives -1 and the length goes negative. The resulting
				// exception causes a retry that writes the error log and returns "".
				if(0 < error) {
					lastError = e;
					err__main_parsexml = error;
					localVars = new string[]{startTagLength, endIndex, startIndex, message};
					__return_value = __main_parsexml(var__main_p, var__main_t1, var__main_t2);
					return __return_value;
				} else {
					ShowError(e, "__main_parsexml");
					return "";
				}
			}
		}
		private string __main_cbxlanguage_selectionchanged(string var__main_index, string var__main_value) {
			try {
				
				// The raw index is stored as the language setting before __main_updatelanguage
				// reads it.
				var__main_language_i = var__main_index;
				__main_updatelanguage();
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_cbxlanguage_selectionchanged");
				return "";
			}
		}
		private string __main_cbxcity_selectionchanged(string var__main_index, string var__main_value) {
			string locationCode = "";
			string locationName = "";
			int error = 0;
			try {
				// The retried call returns "" at once, so a failed lookup ends the handler without
				// ShowError.
				if(0 < err__main_cbxcity_selectionchanged) {
					locationName = localVars[0];
					locationCode = localVars[1];
					if(1 == err__main_cbxcity_selectionchanged) {
						err__main_cbxcity_selectionchanged = 0;
						return "";
					}
				}
				error = 1;
				// The index arrives as text ("" means 0) and selects both the key, shown as the
				// name, and the value, the code, at the same position of __main_sl.
				locationName = __main_sl.GetKeyAt((int)(var__main_index == "" ? 0 : Double.Parse(var__main_index, cul)));
				locationCode = __main_sl.GetValueAt((int)(var__main_index == "" ? 0 : Double.Parse(var__main_index, cul)));
				__main_lblcode.Text = locationName + " / " + locationCode;
				((IText) htControls["_" + Dbasic.Other.FixRuntimeControlName(("txtLocation" + __main_cbxlocationindex.Items[(int)(__main_cbxlocationindex.SelectedIndex)]).ToString(cul), "main").ToLower(cul)]).Text = locationCode;
				return "";
			} catch(Exception e) {
				if(0 < error) {
					lastError = e;
					err__main_cbxcity_selectionchanged = error;
					localVars = new string[]{locationName, locationCode};
					return __main_cbxcity_selectionchanged(var__main_index, var__main_value);
				} else {
					ShowError(e, "__main_cbxcity_selectionchanged");
					return "";
				}
			}
		}
		private string __main_messageon(string var__main_tx) {
			try {
				
				// The leading line break places the message text on the label's second line.
				__main_lblmessage.Text = "\r\n" + var__main_tx;
				__main_pnlmessage.Visible = bool.Parse("true".ToLower(cul));
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_messageon");
				return "";
			}
		}
		private string __main_rbtnsettings_click() {
			try {
				
				// The display is refreshed only after __main_editsettings returns.
				__main_editsettings();
				__main_display();
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_rbtnsettings_click");
				return "";
			}
		}
		private string __main_imgtoday_click() {
			try {
				
				// "11" is one of the display states that __main_mnuexit_click treats like "12",
				// routing an exit through __main_btnquit_click.
				var__main_flagdisplay = "11";
				__main_display();
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_imgtoday_click");
				return "";
			}
		}
		private string __main_initalphabet() {
			string letterCode = "";
			try {
				
				__main_cbxalphabet.Items.Clear();
				// Codes 65 through 90 give the 26 capital letters A to Z. Items is cleared first,
				// so repeated calls do not add the letters twice.
				letterCode = "65";
				// The loop counter and letterCode move together. letterCode holds the text form of
				// the current code, and the loop body reads from it.
				for(double code = Double.Parse(letterCode, cul); code <= (90); code = code + 1) {
					// Each code is parsed from text, cast to a ushort and then to a char, so 65
					// adds "A".
					__main_cbxalphabet.Items.Add(((char)(ushort)(letterCode == "" ? 0 : Double.Parse(letterCode, cul))).ToString(cul));
					letterCode = (code + 1).ToString(cul);
				}
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_initalphabet");
				return "";
			}
		}
		private string __main_drawtext(string var__main_tx, string var__main_fs, string var__main_x, string var__main_y, string var__main_cl, string var__main_st, string var__main_al, string var__main_mode) {
			bool flagCaseMatch = false;
			try {
				
				// On the PPC platform the font size is used as given; elsewhere it is multiplied
				// by scale. y is scaled below on both platforms.
				if(cPPC.ToLower(cul) == "true") {
					__main_font1.Size = (var__main_fs == "" ? 0 : Double.Parse(var__main_fs, cul));
				} else {
					__main_font1.Size = (var__main_fs == "" ? 0 : Double.Parse(var__main_fs, cul)) * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul));
				}
				__main_font1.Style = (int)(var__main_st == "" ? 0 : Double.Parse(var__main_st, cul));
				// cl is a single ARGB integer in text form.
				__main_brush.Color = Color.FromArgb((int)(var__main_cl == "" ? 0 : Double.Parse(var__main_cl, cul)));
				__main_drw.Font = __main_font1.Value;
				flagCaseMatch = false;
				// The two-pass loop acts as a select. A matching alignment, or any non-empty
				// unmatched value, ends it after one pass; an empty alignment is turned into "0"
				// and tested once more.
				for(int qswitch = 0; qswitch < 2; qswitch++) {
					if(var__main_al == var__main_cleft) {
						var__main_x = ((var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul))).ToString(cul);
						flagCaseMatch = true;
					} else if(var__main_al == var__main_ccenter) {
						// Center and right alignment shift the scaled x left by half or all of the
						// string width, so x marks the middle or the right end of the text. With x
						// "100", scale "1.5" and a width of 40, center gives 150-20=130 and right
						// gives 110.
						var__main_x = ((var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)) - __main_drw.StringWidth(var__main_tx) / 2).ToString(cul);
						flagCaseMatch = true;
					} else if(var__main_al == var__main_cright) {
						var__main_x = ((var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)) * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)) - __main_drw.StringWidth(var__main_tx)).ToString(cul);
						flagCaseMatch = true;
					}
					if((flagCaseMatch) || ("" != var__main_al)) {
						break;
					} else {
						var__main_al = "0";
					}
				}
				var__main_y = ((var__main_y == "" ? 0 : Double.Parse(var__main_y, cul)) * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul))).ToString(cul);
				LCompareEqual(var__main_mode,"1");
				__main_drw.DrawString1(var__main_tx, __main_brush.Value, (float)(var__main_x == "" ? 0 : Double.Parse(var__main_x, cul)), (float)(var__main_y == "" ? 0 : Double.Parse(var__main_y, cul)));
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_drawtext");
				return "";
			}
		}
		/// <summary>
		/// Builds a localized date and time from field 21 of var__main_weathercurrent. That field
		/// is expected to read like "Mon, 3 Jan 2011 10:00 am CET".
		/// </summary>
		private string __main_retreiveweatherdate(string var__main_mode) {
			// Fourteen text slots hold the pieces of the date. On a failure all of them go through
			// localVars, so the retried call can restore them before returning "".
			string __return_value = "";
			string localVar13 = "";
			string localVar12 = "";
			string localVar11 = "";
			string localVar10 = "";
			string localVar9 = "";
			string localVar8 = "";
			string localVar7 = "";
			string localVar6 = "";
			string localVar5 = "";
			string localVar4 = "";
			string localVar3 = "";
			string localVar2 = "";
			string localVar1 = "";
			string localVar0 = "";
			int error = 0;
			try {
				if(0 < err__main_retreiveweatherdate) {
					localVar0 = localVars[0];
					localVar1 = localVars[1];
					localVar2 = localVars[2];
					localVar3 = localVars[3];
					localVar4 = localVars[4];
					localVar5 = localVars[5];
					localVar6 = localVars[6];
					localVar7 = localVars[7];
					localVar8 = localVars[8];
					localVar9 = localVars[9];
					localVar10 = localVars[10];
					localVar11 = localVars[11];
					localVar12 = localVars[12];
					localVar13 = localVars[13];
					if(1 == err__main_retreiveweatherdate) {
						err__main_retreiveweatherdate = 0;
						return "";
					}
				}
				error = 1;
				// Traced on "Mon, 3 Jan 2011 10:00 am CET": a null field becomes "", localVar1 is
				// "Mon", found at 0 in the day list, so localVar4 takes the three characters at 0
				// of text entry 53. Each name in the day and month lists is three characters wide,
				// so text entries 53 and 54 are read at the same offset, three characters at a
				// time.
				localVar0 = ((string[])var__main_weathercurrent)[21];
				localVar0 = (localVar0 == null ? "" : localVar0);
				localVar1 = Other.SubString(localVar0, 0, 3);
				localVar2 = ("MonTueWedThuFriSatSun").IndexOf(localVar1, 0).ToString(cul);
				localVar3 = ((string[])var__main_text)[53];
				localVar4 = Other.SubString((localVar3 == null ? "" : localVar3), (int)(localVar2 == "" ? 0 : Double.Parse(localVar2, cul)), 3);
				// The year is the date's own fourth word, e.g. "2011" in "Mon, 3 Jan 2011 9:53 am
				// CST", also when the local clock is already in another year. A date with fewer
				// words throws into the retry that returns "".
				localVar5 = localVar0.Split(' ')[3];
				localVar2 = localVar0.IndexOf(",", 0).ToString(cul);
				localVar6 = localVar0.IndexOf(localVar5, 0).ToString(cul);
				// With the comma at 3 and the year at 11, the day starts at 3+2=5 and is 11-3-7=1
				// character long, giving "3". For "Mon, 13 Jan 2011 ..." the year sits at 12 and
				// the length becomes 2. The month is the three characters ending one space before
				// the year, here starting at 11-4=7, which gives "Jan".
				localVar7 = Other.SubString(localVar0, (int)((localVar2 == "" ? 0 : Double.Parse(localVar2, cul)) + 2), (int)((localVar6 == "" ? 0 : Double.Parse(localVar6, cul)) - (localVar2 == "" ? 0 : Double.Parse(localVar2, cul)) - 7));
				localVar1 = Other.SubString(localVar0, (int)((localVar6 == "" ? 0 : Double.Parse(localVar6, cul)) - 4), 3);
				localVar8 = ("JanFebMarAprMayJunJulAugSepOctNovDec").IndexOf(localVar1, 0).ToString(cul);
				localVar3 = ((string[])var__main_text)[54];
				localVar9 = Other.SubString((localVar3 == null ? "" : localVar3), (int)(localVar8 == "" ? 0 : Double.Parse(localVar8, cul)), 3);
				// The time starts five characters past the start of the year (four digits and a
				// space), here at 16. It runs to the next space at 21, giving "10:00", and the
				// remaining 28-21-1=6 characters after that space are "am CET".
				localVar6 = ((localVar6 == "" ? 0 : Double.Parse(localVar6, cul)) + 5).ToString(cul);
				localVar8 = localVar0.IndexOf(" ", (int)(localVar6 == "" ? 0 : Double.Parse(localVar6, cul))).ToString(cul);
				localVar10 = Other.SubString(localVar0, (int)(localVar6 == "" ? 0 : Double.Parse(localVar6, cul)), (int)((localVar8 == "" ? 0 : Double.Parse(localVar8, cul)) - (localVar6 == "" ? 0 : Double.Parse(localVar6, cul))));
				localVar11 = Other.SubString(localVar0, (int)((localVar8 == "" ? 0 : Double.Parse(localVar8, cul)) + 1), (int)(localVar0.Length - (localVar8 == "" ? 0 : Double.Parse(localVar8, cul)) - 1));
				// Only in mode "0" are the label from text entry 50 and the current local time in
				// timeFormat added; in other modes both stay "".
				if(LCompareEqual(var__main_mode,"0")) {
					localVar3 = ((string[])var__main_text)[50];
					localVar12 = (localVar3 == null ? "" : localVar3);
					localVar13 = (new DateTime((DateTime.Now).Ticks)).ToString(timeFormat, cul);
				}
				// Day, localized month and year are joined with spaces, as in "3 <month> 2011",
				// and handed to __main_fixyahoodate.
				localVar7 = __main_fixyahoodate(localVar7 + " " + localVar9 + " " + localVar5);
				// Orientation "1", set by __main_setlandscapemode, together with display state
				// "10" gives a stacked layout with blank lines between the date, the time and the
				// clock. Otherwise mode "0" gets a heading from text entry 17 over three lines,
				// and any other case returns everything on one line separated by spaces.
				if(LCompareEqual(var__main_flagorientation,"1") && LCompareEqual(var__main_flagdisplay,"10")) {
					__return_value = localVar4 + "\r\n" + localVar7 + "\r\n\r\n" + localVar10 + "\r\n" + localVar11 + "\r\n\r\n" + localVar12 + "\r\n" + localVar13;
				} else if(LCompareEqual(var__main_mode,"0")) {
					localVar3 = ((string[])var__main_text)[17];
					__return_value = (localVar3 == null ? "" : localVar3) + ":\r\n" + localVar4 + " " + localVar7 + "\r\n" + localVar10 + " " + localVar11 + "\r\n" + localVar12 + " " + localVar13;
				} else {
					__return_value = localVar4 + " " + localVar7 + " " + localVar10 + " " + localVar11 + " " + localVar12 + " " + localVar13;
				}
				return __return_value;
			} catch(Exception e) {
				if(0 < error) {
					lastError = e;
					err__main_retreiveweatherdate = error;
					localVars = new string[]{localVar0, localVar1, localVar2, localVar3, localVar4, localVar5, localVar6, localVar7, localVar8, localVar9, localVar10, localVar11, localVar12, localVar13};
					__return_value = __main_retreiveweatherdate(var__main_mode);
					return __return_value;
				} else {
					ShowError(e, "__main_retreiveweatherdate");
					return "";
				}
			}
		}
		private string __main_rbtitalian_click() {
			try {
				
				// The language texts and condition texts are reloaded before __main_updatelanguage
				// runs.
				var__main_language_i = var__main_citalian;
				__main_loadlanguagetext();
				__main_loadweathercondtexts();
				__main_updatelanguage();
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_rbtitalian_click");
				return "";
			}
		}
		private string __main_mnuexit_click() {
			try {
				
				bool flagCaseMatch = false;
				// Display state "10" closes form1, "11" or "12" goes through __main_btnquit_click,
				// and any other non-empty state does nothing. An empty state is retried as "0",
				// which matches nothing.
				string qswitchValue = var__main_flagdisplay;
				for(int qswitch = 0; qswitch < 2; qswitch++) {
					if(qswitchValue == "10") {
						__main_form1.close();
						flagCaseMatch = true;
					} else if(qswitchValue == "11" || qswitchValue == "12") {
						__main_btnquit_click();
						flagCaseMatch = true;
					}
					if((flagCaseMatch) || ("" != qswitchValue)) {
						break;
					} else {
						qswitchValue = "0";
					}
				}
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_mnuexit_click");
				return "";
			}
		}
		private string __main_mnusave_click() {
			try {
				
				// Saving from the menu runs exactly what the form3 close button does.
				__main_frm3btnclose_click();
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_mnusave_click");
				return "";
			}
		}
		private string __main_chblvm_click() {
			try {
				
				// Entry 8 of var__main_ini becomes "2" when both boxes are checked, "1" when only
				// chblvm is checked, and "0" when chblvm is unchecked, whatever chblvm2 shows.
				if(__main_chblvm.Checked.ToString(cul).ToLower(cul) == "true") {
					if(__main_chblvm2.Checked.ToString(cul).ToLower(cul) == "true") {
						((string[])var__main_ini)[8] = "2";
					} else {
						((string[])var__main_ini)[8] = "1";
					}
				} else {
					((string[])var__main_ini)[8] = "0";
				}
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_chblvm_click");
				return "";
			}
		}
		private string __main_setlandscapemode() {
			try {
				
				// Each size and position is a base value multiplied by scale and truncated to int.
				// With scale "1.5" the quit button sits at top 202 and left 382 and is 72 square.
				__main_btnquit.Top = (int)(135 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_btnquit.Left = (int)(255 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_btnquit.Width = (int)(48 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_btnquit.Height = (int)(48 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_pnlabout.Top = (int)(5 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_pnlabout.Left = (int)(5 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_lblabout.Top = (int)(10 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_lblabout.Left = (int)(245 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_lblabout.Width = (int)(65 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_lblabout.Height = (int)(105 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_frm3btnclose.Top = (int)(125 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_frm3btnclose.Left = (int)(255 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_frm3btnclose.Width = (int)(48 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_frm3btnclose.Height = (int)(48 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				// The save button gets the same rectangle as the close button, and
				// __main_btnlocationsave_click swaps which of the two is visible.
				__main_btnlocationsave.Top = (int)(125 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_btnlocationsave.Left = (int)(255 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_btnlocationsave.Width = (int)(48 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_btnlocationsave.Height = (int)(48 * (var__main_scale == "" ? 0 : Double.Parse(var__main_scale, cul)));
				__main_form1.Refresh();
				__main_form3.Refresh();
				// The message panel position is not scaled.
				__main_pnlmessage.Top = 55;
				__main_pnlmessage.Left = 55;
				// __main_retreiveweatherdate checks for flagorientation "1" when choosing its
				// stacked layout.
				var__main_flagorientation = "1";
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_setlandscapemode");
				return "";
			}
		}
		/// <summary>
		/// Entries 0 to 11 are "r,g,b" colour triples, 12 and 13 are image file extensions, 14 and
		/// 15 are font names, and 16 is "1"; entries beyond 16 are not touched.
		/// </summary>
		private string __main_setdefaultthemecolors() {
			try {
				
				((string[])var__main_theme)[0] = "220,220,220";
				((string[])var__main_theme)[1] = "0,0,0";
				((string[])var__main_theme)[2] = "220,220,220";
				((string[])var__main_theme)[3] = "0,0,0";
				((string[])var__main_theme)[4] = "0,0,0";
				((string[])var__main_theme)[5] = "0,0,0";
				((string[])var__main_theme)[6] = "245,245,220";
				((string[])var__main_theme)[8] = "212,208,200";
				((string[])var__main_theme)[7] = "220,220,220";
				((string[])var__main_theme)[9] = "220,220,220";
				((string[])var__main_theme)[10] = "220,220,220";
				((string[])var__main_theme)[11] = "255,255,255";
				((string[])var__main_theme)[13] = "jpg";
				((string[])var__main_theme)[12] = "gif";
				((string[])var__main_theme)[15] = "Tahoma";
				((string[])var__main_theme)[14] = "Arial";
				((string[])var__main_theme)[16] = "1";
				return "";
			} catch(Exception e) {
				ShowError(e, "__main_setdefaultthemecolors");
				return "";
			}
		}
	}
}
