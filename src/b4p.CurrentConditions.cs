/*
 * Event handlers and helpers for a weather display: they fetch pages over HTTP, cut weather values
 * out of feed text by plain string searches, load translated text tables, and scale and place the
 * form's controls. Settings live in the shared var__main_ini array. Parsed current conditions go
 * into the shared var__main_weathercurrent array. Several methods use one error pattern:
 * errorState is set to 1 before the risky steps, and the catch block saves the locals in
 * localVars, sets the method's err__ flag and calls the method again. The second call takes the
 * early branch and returns "", so the caller gets no exception. Every method returns "".
 */
namespace Dbasic
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    

    public partial class b4p
    {
		/// <summary>
		/// Shows the country list, then fetches the regional page for the chosen continent and
		/// passes it on to __main_browseregional.
		/// </summary>
		private string __main_cbxcontinent_selectionchanged(string var__main_index, string var__main_value) { 
			string response = "";
			try {
				((Control)__main_cbxcountry).Visible = bool.Parse("true".ToLower(cul));
				// The index string is parsed as a double and cast to int, so "2" picks
				// __main_al1[2], "2.7" also picks slot 2, and an empty index picks slot 0.
				var__main_txt = ("http://weather.yahoo.com/" + (__main_al1[(int)(var__main_index == ""  ? 0 : double.Parse(var__main_index, cul))].ToString()));
				response = __main_webrequest(var__main_txt);
				// __main_webrequest returns "" when the fetch fails, so this check skips browsing
				// after a failed request.
				if (!LCompareEqual(response, "")) {
					__main_browseregional(response);
				}

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_cbxcontinent_selectionchanged");
   	            return "";

			}
		}

		/// <summary>
		/// Returns the quoted value that follows an attribute name inside a tag string. It finds
		/// the first occurrence of the attribute text, skips that text plus two more characters
		/// (the = and the opening quote), and reads up to the next double quote. If any step
		/// throws, the catch block logs the attribute, both positions and the tag through
		/// __main_writeerrorlog and returns "".
		/// </summary>
		private string __main_parsexmltag(string var__main_xmltag, string var__main_attribute) { 
			string start = "";
			string end = "";
			string message = "";
			int errorState = 0;
			try {
					// This branch is reached only through the retry in the catch block. It
					// restores start and end so the log line shows where the search stopped.
					if(err__main_parsexmltag > 0 ) {
					message = localVars[2];
					end = localVars[1];
					start = localVars[0];
						if(err__main_parsexmltag == 1) {
						err__main_parsexmltag = 0;
						message = ("attribute: " + var__main_attribute + " x:" + start + " y:" + end + " xml=" + var__main_xmltag);
						__main_writeerrorlog("ParseXmlTag", message);
						return "";
						}
					}

				errorState = 1;
				// Example: in ` city="Paris"` with attribute "city", IndexOf gives 1, and 1 + 4 +
				// 2 = 7, the index of 'P'.
				start = ((double)var__main_xmltag.IndexOf(var__main_attribute, 0) + (double)var__main_attribute.Length + 2d).ToString(cul);
				// Continuing the example, the next quote at or after index 7 is at 12.
				end = var__main_xmltag.IndexOf('"'.ToString(cul), (int)(start == ""  ? 0 : double.Parse(start, cul))).ToString(cul);
				// The length is end - start, so the example gives SubString(tag, 7, 5) = "Paris".
				// If no closing quote is found, end is -1 and the length is negative.
				return Other.SubString(var__main_xmltag, (int)(start == ""  ? 0 : double.Parse(start, cul)), (int)((end == ""  ? 0 : double.Parse(end, cul)) - (start == ""  ? 0 : double.Parse(start, cul))));

			}
			catch(Exception exc) {
				 
				// Only failures after errorState is set are logged through the retry; anything
				// earlier goes to ShowError.
				if (errorState > 0) {
					lastError = exc;
					err__main_parsexmltag = errorState;
					this.localVars = new string[] {start,end,message};
					return __main_parsexmltag(var__main_xmltag, var__main_attribute);
				} else {
					ShowError(exc, "__main_parsexmltag");
   	            	return "";
   	            }

			}
		}

		/// <summary>
		/// Both text tables are reloaded for the new language before __main_updatelanguage runs, so
		/// the update sees the Spanish text.
		/// </summary>
		private string __main_rbtspanish_click() { 
			try {
				var__main_language_i = var__main_cspanish;
				__main_loadlanguagetext();
				__main_loadweathercondtexts();
				__main_updatelanguage();

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_rbtspanish_click");
   	            return "";

			}
		}

		private string __main_deletelocationcache(string var__main_clocation) { 
			try {
				// The second argument to Path.Combine already starts with b4pdir. Path.Combine
				// returns a rooted second argument unchanged, so with an absolute b4pdir the file
				// is b4pdir\cache\<location>.cache. The string compare of the two booleans amounts
				// to testing File.Exists.
				if (Convert.ToString(File.Exists(Path.Combine(b4pdir, (b4pdir + "\\cache\\") + var__main_clocation + ".cache"))).ToLower(cul) == (Convert.ToString(bool.Parse("true".ToLower(cul))).ToLower(cul))) {
					File.Delete(Path.Combine(b4pdir, (b4pdir + "\\cache\\") + var__main_clocation + ".cache"));
				}

				return "";

			}
			catch(Exception exc) {
				ShowError(exc, "__main_deletelocationcache");
   	            return "";
			}
		}

		/// <summary>
		/// Places every control at fixed base coordinates multiplied by var__main_scale, then
		/// rebuilds the drawer and font objects and switches to landscape or portrait mode. An
		/// empty var__main_scale counts as 0 and moves every scaled control to 0,0.
		/// </summary>
		private string __main_setlayout() { 
			// Controls in the right-hand column also get var__main_wscale added: half of it for
			// the forecast images and all of it for the today and tomorrow images. Example: with
			// scale "1.5" and wscale "80", imgforecast2.Left = 125*1.5 + 40 = 227.5, which the int
			// cast truncates to 227.
			try {
				((Control)__main_imgforecast1).Top = (int)((20d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgforecast1).Left = (int)((0d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgforecast2).Top = (int)((20d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgforecast2).Left = (int)((125d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul))+(var__main_wscale == ""  ? 0 : double.Parse(var__main_wscale, cul))/2d);
				((Control)__main_imgforecast3).Top = (int)((105d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgforecast3).Left = (int)((0d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgforecast4).Top = (int)((105d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgforecast4).Left = (int)((125d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul))+(var__main_wscale == ""  ? 0 : double.Parse(var__main_wscale, cul))/2d);
				((Control)__main_imgcurrent).Top = (int)((11d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgcurrent).Left = (int)((13d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgtoday).Top = (int)((75d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgtoday).Left = (int)((182d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul))+(var__main_wscale == ""  ? 0 : double.Parse(var__main_wscale, cul)));
				((Control)__main_imgtomorrow).Top = (int)((135d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgtomorrow).Left = (int)((182d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul))+(var__main_wscale == ""  ? 0 : double.Parse(var__main_wscale, cul)));
				((Control)__main_imgcurrentdetails).Top = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_imgcurrentdetails).Left = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnllocations1).Top = (int)((20d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnllocations1).Left = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnlsearchlocations).Top = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnlsearchlocations).Left = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnlsettings).Top = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnlsettings).Left = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnllanguage).Top = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_pnllanguage).Left = (int)((5d)*(var__main_scale == ""  ? 0 : double.Parse(var__main_scale, cul)));
				((Control)__main_lblmessage).Top = 1 ;
				((Control)__main_lblmessage).Left = 1 ;
				__main_flb.SetFontStyle(CEnhancedObject.GetControlStringOrRef("main", "lblAboutProgram"), bool.Parse("true".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)));
				__main_flb.TextAlignment(CEnhancedObject.GetControlStringOrRef("main", "lblMessage"), (int)(__main_flb.alCenter));
				// The old entry is removed first, so after every call "__main_drw" names the newly
				// built drawer.
				htControls.Remove("__main_drw");
				__main_drw = new ImageLibEx.DrawerEx((Form)(object)CEnhancedObject.GetControlStringOrRef("main", "Form1"), bool.Parse("false".ToLower(cul)));
				htControls.Add("__main_drw", __main_drw);
				// htShemotAzamim maps each object back to its name. The Contains check keeps a
				// second entry from being added for the same object.
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_drw)) {
					CEnhancedObject.htShemotAzamim.Add(__main_drw, "__main_drw");
				}

				// When cPPC is "true" the font name comes from theme slot 15; otherwise it comes
				// from slot 14. A null slot gives an empty font name.
				if (cPPC == "true") {
					htControls.Remove("__main_font1");
					__main_font1 = new ImageLibEx.NormalFont(((string[])var__main_theme)[15] ?? "", 16d, 0);
					htControls.Add("__main_font1", __main_font1);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_font1)) {
						CEnhancedObject.htShemotAzamim.Add(__main_font1, "__main_font1");
					}

				} else {
					htControls.Remove("__main_font1");
					__main_font1 = new ImageLibEx.NormalFont(((string[])var__main_theme)[14] ?? "", 16d, 0);
					htControls.Add("__main_font1", __main_font1);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_font1)) {
						CEnhancedObject.htShemotAzamim.Add(__main_font1, "__main_font1");
					}

				}

				// Height-52 + 52 is just Height, so the test is Width > Height. A square screen
				// takes the portrait branch.
				if ((Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height-52 + 52)) {
					__main_setlandscapemode();
				} else {
					__main_setportraitmode();
				}

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_setlayout");
   	            return "";

			}
		}

		private string __main_imgtomorrow_click() { 
			try {
				// __main_display reads this flag to choose what to show, so the flag must be set
				// before the call.
				var__main_flagdisplay = "12";
				__main_display();

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_imgtomorrow_click");
   	            return "";

			}
		}

		/// <summary>
		/// Fills var__main_text from the language file for var__main_language_i. The file's first
		/// line gives the last index to fill, and each following line fills the next slot.
		/// </summary>
		private string __main_loadlanguagetext() { 
			string firstLine = "";
			string line = "";
			string count = "";
			string fileName = "";
			string index = "";
			int errorState = 0;
			try {
				// This branch is reached only through the retry in the catch block. It returns ""
				// without logging, so a missing or malformed file leaves the text table partly
				// filled. The file left open by the failed read is closed and its key freed.
				if(err__main_loadlanguagetext > 0 ) {
				index = localVars[4];
				fileName = localVars[3];
				count = localVars[2];
				line = localVars[1];
				firstLine = localVars[0];
					if(err__main_loadlanguagetext == 1) {
					err__main_loadlanguagetext = 0;
					if (htStreams.Contains("_main_c1")) {((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1");}
					return "";
					}
				}

				// The retry branch closes the stream under "_main_c1", so from here on a failure
				// cannot leave the file open.
				errorState = 1;
				bool matched = false;
				string language = var__main_language_i;
				// The loop runs at most twice. A nonempty, unknown language breaks with no file
				// chosen. An empty one is retried once as "0", which is var__main_cenglish.
				while (true) {
					if (language == var__main_cenglish) {
						fileName = b4pdir + "\\lng\\WeatherE.txt";
						matched = true;
					}
					else if (language == var__main_cfrench) {
						fileName = b4pdir + "\\lng\\WeatherF.txt";
						matched = true;
					}
					else if (language == var__main_cgerman) {
						fileName = b4pdir + "\\lng\\WeatherD.txt";
						matched = true;
					}
					else if (language == var__main_cspanish) {
						fileName = b4pdir + "\\lng\\WeatherS.txt";
						matched = true;
					}
					else if (language == var__main_citalian) {
						fileName = b4pdir + "\\lng\\WeatherI.txt";
						matched = true;
					}
					else if (language == var__main_cportuguese) {
						fileName = b4pdir + "\\lng\\WeatherP.txt";
						matched = true;
					}
					else if (language == var__main_cjapanese) {
						fileName = b4pdir + "\\lng\\WeatherJ.txt";
						matched = true;
					}
					else if (language == var__main_crussian) {
						fileName = b4pdir + "\\lng\\WeatherR.txt";
						matched = true;
					}
					if (matched || language != "") break ;
					language = "0";
				}

				// fileName already contains b4pdir. Path.Combine keeps only that rooted name, so
				// the path is not doubled.
				htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, fileName), System.Text.Encoding.UTF8));
				firstLine = ((StreamReader)htStreams["_main_c1"]).ReadLine();
				// An empty file yields "@eof@", which double.Parse rejects. That error goes to the
				// retry branch.
				count = (firstLine == null ? "@eof@" : firstLine);
				index = "0";
				double last = (count == ""  ? 0 : double.Parse(count, cul));
				double position = double.Parse(index, cul);
				// The bound is inclusive, so a first line of "3" reads four more lines into slots
				// 0 to 3. Lines past the end of the file are stored as "@eof@". A count of "2.5"
				// reads slots 0 to 2.
				while (position <= last) {
					line = ((StreamReader)htStreams["_main_c1"]).ReadLine();
					((string[])var__main_text)[(int)(index == ""  ? 0 : double.Parse(index, cul))] = (line == null ? "@eof@" : line);
					position = position + 1d;
					index = position.ToString(cul);
				}

				if (htStreams.Contains("_main_c1")) {
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}

				return "";

			}
			catch(Exception exc) {
				 
				// Errors after errorState is set, such as a bad count, a missing file or an index
				// past the array, end in the silent retry branch instead of ShowError.
				if (errorState > 0) {
					lastError = exc;
					err__main_loadlanguagetext = errorState;
					this.localVars = new string[] {firstLine,line,count,fileName,index};
					return __main_loadlanguagetext();
				} else {
					ShowError(exc, "__main_loadlanguagetext");
   	            	return "";
   	            }

			}
		}

		/// <summary>
		/// Checks Locations and unchecks the other two settings entries before opening the location
		/// editor, so only Locations among these three stays checked.
		/// </summary>
		private string __main_mnulocations0_click() { 
			try {
				__main_mnulocations.Checked = bool.Parse("true".ToLower(cul));
				__main_mnudefaultsettings.Checked = bool.Parse("false".ToLower(cul));
				__main_mnulanguage.Checked = bool.Parse("false".ToLower(cul));
				__main_editlocations();

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_mnulocations0_click");
   	            return "";

			}
		}

		/// <summary>
		/// Closes the About panel by hiding it.
		/// </summary>
		private string __main_btnabout_click() { 
			try {
				((Control)__main_pnlabout).Visible = bool.Parse("false".ToLower(cul));

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_btnabout_click");
   	            return "";

			}
		}

		/// <summary>
		/// Downloads the URL and returns the body as a string. A new request object replaces the
		/// one stored under "__main_request" on every call.
		/// </summary>
		private string __main_webrequest(string var__main_url) { 
			string response = "";
			int errorState = 0;
			try {
				// Reached only through the retry in the catch block. It discards any partial text
				// and returns "", so callers must treat "" as a failed request.
				if(err__main_webrequest > 0 ) {
				response = localVars[0];
					if(err__main_webrequest == 1) {
					err__main_webrequest = 0;
					response = "";
					return response;
					}
				}

				errorState = 1;
				htControls.Remove("__main_request");
				__main_request = new HTTP.WebRequest(var__main_url);
				htControls.Add("__main_request", __main_request);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_request)) {
					CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
				}

				// The response wrapper is shared, so it is read and closed before the next call
				// can reuse it.
				__main_response.Value = __main_request.GetResponse();
				response = (__main_response.GetString());
				__main_response.Close();

				return response;
			}
			catch(Exception exc) {
				 
				if (errorState > 0) {
					lastError = exc;
					err__main_webrequest = errorState;
					this.localVars = new string[] {response};
					return __main_webrequest(var__main_url);
				} else {
					ShowError(exc, "__main_webrequest");
   	            	return "";
   	            }

			}
		}

		/// <summary>
		/// Fills var__main_weathercurrent from feed XML. It first cuts out six self-closing
		/// yweather tags with __main_parsexml, then reads their attributes with __main_parsexmltag.
		/// When var__main_ini[2] is "c", values and unit labels are switched to the metric forms,
		/// and the condition text is replaced for non-English languages. Slot order: 0/1 lat/long,
		/// 2-4 place, 5-8 unit labels, 9 chill, 10-11 wind, 12-15 atmosphere, 16-17 sun times,
		/// 18-21 condition.
		/// </summary>
		private string __main_parseweathercurrent(string var__main_weatherxml) { 
			string units = "";
			string wind = "";
			string location = "";
			string astronomy = "";
			string atmosphere = "";
			string condition = "";
			try {
				location = Convert.ToString(__main_parsexml(var__main_weatherxml, "<yweather:location", "/>"));
				units = Convert.ToString(__main_parsexml(var__main_weatherxml, "<yweather:units", "/>"));
				wind = Convert.ToString(__main_parsexml(var__main_weatherxml, "<yweather:wind", "/>"));
				atmosphere = Convert.ToString(__main_parsexml(var__main_weatherxml, "<yweather:atmosphere", "/>"));
				astronomy = Convert.ToString(__main_parsexml(var__main_weatherxml, "<yweather:astronomy", "/>"));
				condition = Convert.ToString(__main_parsexml(var__main_weatherxml, "<yweather:condition", "/>"));
				((string[])var__main_weathercurrent)[2] = (Convert.ToString(__main_parsexmltag(location, "city")));
				((string[])var__main_weathercurrent)[3] = (Convert.ToString(__main_parsexmltag(location, "region")));
				((string[])var__main_weathercurrent)[4] = (Convert.ToString(__main_parsexmltag(location, "country")));
				((string[])var__main_weathercurrent)[5] = (Convert.ToString(__main_parsexmltag(units, "temperature")));
				((string[])var__main_weathercurrent)[6] = (Convert.ToString(__main_parsexmltag(units, "distance")));
				((string[])var__main_weathercurrent)[7] = (Convert.ToString(__main_parsexmltag(units, "pressure")));
				((string[])var__main_weathercurrent)[8] = (Convert.ToString(__main_parsexmltag(units, "speed")));
				((string[])var__main_weathercurrent)[9] = (Convert.ToString(__main_parsexmltag(wind, "chill")));
				// This runs after slots 5 to 9 are read from the feed, so the feed's unit labels
				// are overwritten. The speed label is copied from var__main_ini[10].
				if ((LCompareEqual(((string[])var__main_ini)[2] ?? "", "c"))) {
					((string[])var__main_weathercurrent)[5] = "C";
					((string[])var__main_weathercurrent)[6] = "km";
					((string[])var__main_weathercurrent)[7] = "mb";
					((string[])var__main_weathercurrent)[8] = (((string[])var__main_ini)[10] ?? "");
					((string[])var__main_weathercurrent)[9] = (Convert.ToString(__main_tempf_c(((string[])var__main_weathercurrent)[9] ?? "")));
				}

				((string[])var__main_weathercurrent)[10] = (Convert.ToString(__main_parsexmltag(wind, "direction")));
				((string[])var__main_weathercurrent)[11] = (Convert.ToString(__main_parsexmltag(wind, "speed")));
				if ((LCompareEqual(((string[])var__main_ini)[2] ?? "", "c"))) {
					string speed = ((string[])var__main_weathercurrent)[11];
					// Example: a feed speed of 10 becomes 16.09 when var__main_ini[10] is "km/h".
					// Any other setting gives 10*0.4469 = 4.469, which rounds to 4.47. An empty
					// value counts as 0.
					if ((LCompareEqual(((string[])var__main_ini)[10] ?? "", "km/h"))) {
						((string[])var__main_weathercurrent)[11] = Math.Round((speed == null ? 0d : double.Parse(speed == "" ? "0" : speed, cul))*1.609, 2).ToString(cul);
					} else {
						((string[])var__main_weathercurrent)[11] = Math.Round((speed == null ? 0d : double.Parse(speed == "" ? "0" : speed, cul))*0.4469, 2).ToString(cul);
					}

				}

				((string[])var__main_weathercurrent)[12] = (Convert.ToString(__main_parsexmltag(atmosphere, "humidity")));
				((string[])var__main_weathercurrent)[13] = (Convert.ToString(__main_parsexmltag(atmosphere, "visibility")));
				((string[])var__main_weathercurrent)[14] = (Convert.ToString(__main_parsexmltag(atmosphere, "pressure")));
				// Example: a visibility of 6.2 becomes 9.9758, rounded to 9.98. A pressure of
				// 29.92 gives 1013.20 + 0.5, and Math.Floor makes it 1013, so halves round up.
				if ((LCompareEqual(((string[])var__main_ini)[2] ?? "", "c"))) {
					string visibility = ((string[])var__main_weathercurrent)[13];
					((string[])var__main_weathercurrent)[13] = Math.Round((visibility == null ? 0d : double.Parse(visibility == "" ? "0" : visibility, cul))*1.609, 2).ToString(cul);
					string pressure = ((string[])var__main_weathercurrent)[14];
					((string[])var__main_weathercurrent)[14] = Math.Floor((pressure == null ? 0d : double.Parse(pressure == "" ? "0" : pressure, cul))*33.8637526D+0.5).ToString(cul);
				}

				((string[])var__main_weathercurrent)[15] = (Convert.ToString(__main_parsexmltag(atmosphere, "rising")));
				((string[])var__main_weathercurrent)[16] = (Convert.ToString(__main_parsexmltag(astronomy, "sunrise")));
				((string[])var__main_weathercurrent)[17] = (Convert.ToString(__main_parsexmltag(astronomy, "sunset")));
				((string[])var__main_weathercurrent)[18] = (Convert.ToString(__main_parsexmltag(condition, "text")));
				((string[])var__main_weathercurrent)[19] = (Convert.ToString(__main_parsexmltag(condition, "code")));
				// Non-English output takes the condition text from var__main_weathercondtext
				// indexed by the numeric code, so that table must already be loaded. Example: code
				// "26" uses slot 26, and an empty code uses slot 0.
				if (!CompareEqual(var__main_language_i,var__main_cenglish)) {
					string code = ((string[])var__main_weathercurrent)[19];
					// Code "3200" has its own text in slot 48.
					if ((LCompareEqual(code ?? "", "3200"))) {
						((string[])var__main_weathercurrent)[18] = (((string[])var__main_weathercondtext)[48] ?? "");
					} else {
						((string[])var__main_weathercurrent)[18] = (((string[])var__main_weathercondtext)[(int)(code == null ? 0d : double.Parse(code == "" ? "0" : code, cul))] ?? "");
					}

				}

				((string[])var__main_weathercurrent)[20] = (Convert.ToString(__main_parsexmltag(condition, "temp")));
				// The temperature is read before this conversion, and the conversion is done
				// through __main_tempf_c.
				if ((LCompareEqual(((string[])var__main_ini)[2] ?? "", "c"))) {
					((string[])var__main_weathercurrent)[20] = (Convert.ToString(__main_tempf_c(((string[])var__main_weathercurrent)[20] ?? "")));
				}

				((string[])var__main_weathercurrent)[21] = (Convert.ToString(__main_parsexmltag(condition, "date")));
				((string[])var__main_weathercurrent)[0] = (Convert.ToString(__main_parsexml(var__main_weatherxml, "<geo:lat>", "</geo:lat>")));
				((string[])var__main_weathercurrent)[1] = (Convert.ToString(__main_parsexml(var__main_weatherxml, "<geo:long>", "</geo:long>")));
				return "";

			}
			catch(Exception exc) {
				ShowError(exc, "__main_parseweathercurrent");
   	            return "";
			}
		}

		/// <summary>
		/// Scrolling down moves the locations panel up by the scroll value below the description
		/// label and adds one location text box's height to the panel. Any move back up, or no
		/// change, resets the panel and the scrollbar to the top.
		/// </summary>
		private string __main_vscroll_valuechanged() { 
			string bottomEdge = "";
			string topEdge = "";
			try {
				// var__main_cvscroll holds the previous value; empty counts as 0. Example: with
				// the label at Top 40 and Height 20, a move from 0 to 30 puts the panel at Top 30.
				if (__main_vscroll.Value > (var__main_cvscroll == ""  ? 0 : double.Parse(var__main_cvscroll, cul))) {
					((Control)__main_pnllocations1).Top = (int)((double)((Control)__main_lbllocationdescription).Top + (double)((Control)__main_lbllocationdescription).Height - __main_vscroll.Value);
					((Control)__main_pnllocations1).Height = (int)((double)((Control)__main_pnllocations1).Height + (double)((Control)__main_txtlocation0).Height);
					((Control)__main_lbllocationdescription).Refresh();
					((Control)__main_form3).Refresh();
				} else {
					((Control)__main_pnllocations1).Top = (int)((double)((Control)__main_lbllocationdescription).Top + (double)((Control)__main_lbllocationdescription).Height);
					// The reset height fills the gap between the bottom of pnltop and the top of
					// pnlbottom.
					__main_vscroll.Value = 0;
					topEdge = ((double)((Control)__main_pnltop).Top + (double)((Control)__main_pnltop).Height).ToString(cul);
					bottomEdge = ((Control)__main_pnlbottom).Top.ToString(cul);
					((Control)__main_pnllocations1).Height = (int)((bottomEdge == ""  ? 0 : double.Parse(bottomEdge, cul)) - (topEdge == ""  ? 0 : double.Parse(topEdge, cul)));
				}

				// After a reset this stores "0", so the next downward move is measured from the
				// top.
				var__main_cvscroll = __main_vscroll.Value.ToString(cul);
				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_vscroll_valuechanged");
   	            return "";

			}
		}

		/// <summary>
		/// Shows and enables both wind-speed choices and stores "c" in var__main_ini[2].
		/// __main_parseweathercurrent reads that slot on its next run, so values already parsed
		/// stay unconverted.
		/// </summary>
		private string __main_rbtncelcius_click() { 
			try {
				((Control)__main_rbtnwindspeedms).Enabled = bool.Parse("true".ToLower(cul));
				((Control)__main_rbtnwindspeedms).Visible = bool.Parse("true".ToLower(cul));
				((Control)__main_rbtnwindspeedkmh).Enabled = bool.Parse("true".ToLower(cul));
				((Control)__main_rbtnwindspeedkmh).Visible = bool.Parse("true".ToLower(cul));
				((string[])var__main_ini)[2] = (Convert.ToString("c"));

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_rbtncelcius_click");
   	            return "";

			}
		}

		/// <summary>
		/// var__main_ini[10] becomes the wind-speed label in metric mode. Any value other than
		/// "km/h" selects the 0.4469 speed factor.
		/// </summary>
		private string __main_rbtnwindspeedms_click() { 
			try {
				((string[])var__main_ini)[10] = (Convert.ToString("m/s"));

				return "";

			}
			catch(Exception exc) {
				 
				ShowError(exc, "__main_rbtnwindspeedms_click");
   	            return "";

			}
		}

    }
}
