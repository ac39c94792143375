/*
 * Settings-related routines for the main form. Captions are filled from the var__main_text array
 * by fixed index, and the stored settings array var__main_ini is loaded into the settings panel
 * controls, reset to defaults, or updated from location choices. The methods also start an
 * external program and wait for it, fetch weather web pages to fill the location pickers, and wrap
 * long condition text. Each method returns a string and sends unexpected exceptions to ShowError.
 * __main_shellandwait and __main_trimweathercondition recover from failure by calling themselves
 * once, using a per-method error field.
 */
using System;
using System.Windows.Forms;
namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Each caption comes from a fixed index of var__main_text, and a null entry gives an empty
        /// caption. Some entries are reused: 66 for both about texts, 3 for three settings menus,
        /// and 4 for both locations menus.
        /// </summary>
        private string __main_updatelanguage()
		{
            string var_return = "";
            try
            {
                __main_lblautorefresh.Text = ((string[])var__main_text)[43] ?? "";
                __main_lblhttp.Text = ((string[])var__main_text)[44] ?? "";
                __main_lbltheme.Text = ((string[])var__main_text)[45] ?? "";
                __main_lbllocationdescription.Text = ((string[])var__main_text)[47] ?? "";
                __main_lblaboutprogram.Text = ((string[])var__main_text)[66] ?? "";
                __main_mnumin.Text = ((string[])var__main_text)[59] ?? "";
                __main_mnuactions.Text = ((string[])var__main_text)[60] ?? "";
                __main_mnusave.Text = ((string[])var__main_text)[61] ?? "";
                __main_mnufile.Text = ((string[])var__main_text)[1] ?? "";
                __main_mnuexit.Text = ((string[])var__main_text)[2] ?? "";
                __main_mnubackto2.Text = ((string[])var__main_text)[62] ?? "";
                __main_mnuabout.Text = ((string[])var__main_text)[66] ?? "";
                __main_mnusettings.Text = ((string[])var__main_text)[3] ?? "";
                __main_mnulocations0.Text = ((string[])var__main_text)[4] ?? "";
                __main_mnuconfiguration.Text = ((string[])var__main_text)[3] ?? "";
                __main_mnulocations.Text = ((string[])var__main_text)[4] ?? "";
                __main_mnudefaultsettings.Text = ((string[])var__main_text)[3] ?? "";
                __main_mnulanguage.Text = ((string[])var__main_text)[5] ?? "";
                ((string[])var__main_ini)[5] = var__main_language_i;
                __main_chberrorlogging.Text = ((string[])var__main_text)[63] ?? "";
                // Entries 64 and 65 are shared by two checkbox pairs and told apart by an LVM or
                // S2UM prefix.
                __main_chblvm.Text = "LVM " + (((string[])var__main_text)[64] ?? "");
                __main_chbs2u.Text = "S2UM " + (((string[])var__main_text)[64] ?? "");
                __main_chblvm2.Text = "LVM " + (((string[])var__main_text)[65] ?? "");
                __main_chbs2u2.Text = "S2UM " + (((string[])var__main_text)[65] ?? "");
                return var_return;
            }
            catch (Exception err)
            {ShowError(err, "__main_updatelanguage");
                return var_return;
            }
        }

        /// <summary>
        /// Shows the settings panel, hides the location and language panels, fills the theme list
        /// from the themes folder, and sets each control from var__main_ini before showing the
        /// form.
        /// </summary>
        private string __main_editsettings()
		{
            string var_return = "";
            string var_i = "";
            string var_cond = "";
            string var_temp1 = "";
            bool var_flag;
            try
            {
                __main_pnlsettings.Visible = true;
                __main_pnllocations1.Visible = false;
				__main_pnllanguage.Visible = false;
				__main_lbllocationdescription.Visible = false;
                // The list is cleared first so the theme list holds only what this search adds.
                __main_al1.Clear();
				var_i = Other.DirSearch("__main_al1", b4pdir + "\\themes", "*").ToString();
                __main_cbxsettingstheme.Items.Clear();
                var_temp1 = "0";
                // var_temp1 is a string copy of the counter f and moves with it, so each pass
                // indexes entry f. The themes folder path and its trailing backslash are cut off
                // each entry, so a full path ending in themes\dark adds "dark". When an entry
                // matches settings slot 0 it becomes the selected theme; with no match
                // SelectedIndex is not set here.
                for (double f = var_temp1 == "" ? 0d : Double.Parse(var_temp1); f <= __main_al1.Count - 1; f++)
				{
                    var__main_txt = Other.SubString(__main_al1[((int)(var_temp1 == "" ? 0d : Double.Parse(var_temp1)))].ToString(), (b4pdir + "\\themes\\").Length, __main_al1[((int)(var_temp1 == "" ? 0d : Double.Parse(var_temp1)))].ToString().Length - (b4pdir + "\\themes\\").Length);
                    __main_cbxsettingstheme.Items.Add(var__main_txt);
                    if (CompareEqual(var__main_txt, ((string[])var__main_ini)[0] ?? ""))
					{
                        __main_cbxsettingstheme.SelectedIndex = ((int)(var_temp1 == "" ? 0d : Double.Parse(var_temp1)));
                    }
                    var_temp1 = (f + 1).ToString();
                }
				
                __main_txthttpsetting.Text = ((string[])var__main_ini)[4] ?? "";
                __main_txtrefreshsetting.Text = ((string[])var__main_ini)[3] ?? "";
				
                // Slot 2 "c" or "f" checks the matching temperature radio button. Any other
                // non-empty value leaves both buttons as they were. An empty value is replaced by
                // "0" and the loop runs once more, then exits, so it never runs more than twice.
                var_flag = false;
					var_cond = ((string[])var__main_ini)[2] ?? "";
					while (true)
					{
						if(var_cond=="c")
						{
							__main_rbtncelcius.Checked=true;
							var_flag=true;
						}
						else if (var_cond=="f")
						{
							__main_rbtnfarenheit.Checked=true;
							var_flag=true;
						}
						if(var_flag||var_cond!="")
						{
							break;
						}
						var_cond="0";
					}
				
				
                // Same pattern for wind speed in slot 10, with "km/h" and "m/s" as the recognised
                // values.
                var_flag = false;
					var_cond = ((string[])var__main_ini)[10] ?? "";
					while (true)
					{
						if(var_cond=="km/h")
						{
							__main_rbtnwindspeedkmh.Checked=true;
							var_flag=true;
						}
						else if (var_cond=="m/s")
						{
							__main_rbtnwindspeedms.Checked=true;
							var_flag=true;
						}
						if( var_flag||var_cond!="")
						{
							break;
						}
						var_cond="0";
					}
				
				
                // These checks only set boxes to checked; nothing in this method unchecks a box.
                if (LCompareEqual(((string[])var__main_ini)[6] ?? "", "1"))
				{
                    __main_chberrorlogging.Checked = true;
                }
                
				// In slot 7, "1" checks the first S2UM box and "2" checks both. Slot 8 does the
				// same for the LVM boxes.
				if (LCompareEqual(((string[])var__main_ini)[7] ?? "", "1"))
				{
                    __main_chbs2u.Checked = true;
                }
                
				if (LCompareEqual(((string[])var__main_ini)[7] ?? "", "2"))
				{
                    __main_chbs2u.Checked = true;
                    __main_chbs2u2.Checked = true;
                }
                
				if (LCompareEqual(((string[])var__main_ini)[8] ?? "", "1"))
				{
                    __main_chblvm.Checked = true;
                }
                
				if (LCompareEqual(((string[])var__main_ini)[8] ?? "", "2"))
				{
                    __main_chblvm.Checked = true;
                    __main_chblvm2.Checked = true;
                }
                
				// Slot 12 drives the update-check box and slot 11 the startup-download box.
				if (LCompareEqual(((string[])var__main_ini)[12] ?? "", "1"))
				{
                    __main_cbxcheck4update.Checked = true;
                }
                
				if (LCompareEqual(((string[])var__main_ini)[11] ?? "", "1"))
				{
                    __main_cbxstartupdl.Checked = true;
                }

				//show the window
                __main_form3.show();
                return var_return;
            }
            catch (Exception err)
            {
                ShowError(err, "__main_editsettings");
                return var_return;
            }
        }

        /// <summary>
        /// Starts the given file with arguments and blocks until the process exits. If starting,
        /// waiting or closing throws, the catch stores the error, sets the error field to 1, and
        /// calls this method again. That second call sees 1, resets the field to 0, and shows one
        /// error message instead of starting the process again.
        /// </summary>
        private string __main_shellandwait(string var__main_file, string var__main_arguments)
		{
            int var_index = 0;
            try
            {
                if (err__main_shellandwait > 0 && err__main_shellandwait == 1)
				{
                    err__main_shellandwait = 0;
                } 
				else 
				{
                    // var_index is set before the process calls so the catch can tell a process
                    // failure from a failure before this point.
                    var_index = 1;
                    // FileName and Arguments must be set before Start.
                    __main_startinfo.SetProperty("FileName", var__main_file);
                    __main_startinfo.SetProperty("Arguments", var__main_arguments);
                    __main_process.RunMethod("Start");
                    __main_process.RunMethod("WaitForExit");
                    __main_process.RunMethod("Close");
                    return "";
                }
                MessageBox.Show("The update process had an error.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString();
                return "";
            }
            catch (Exception err)
            {
                // var_index 0 means the failure came before the process steps, so it is reported
                // rather than handled by the recursive path.
                if (var_index > 0)
				{
                    lastError = err;
                    err__main_shellandwait = var_index;
                    localVars = new string[]{};
                    return __main_shellandwait(var__main_file, var__main_arguments);
                }
				else
                {ShowError(err, "__main_shellandwait");
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets a location number from the sender name and uses it to find the matching txtLocation
        /// text box.
        /// </summary>
        private string __main_rbtnlocation_click()
		{
            string var_locnrstr = "";
            string var_return = "";
			try
            {
                // The sender minus its first character goes through UnfixModuleName, and the
                // character at index 12 is kept. For rbtnLocation3, which has twelve characters
                // before the digit, this gives "3". Only one character is taken, so only
                // single-digit numbers work.
                var_locnrstr = Other.UnfixModuleName(sender.Substring(1, sender.Length - 1))[12].ToString();
                // Controls are found by key: an underscore plus the lower-cased fixed name. An
                // empty box leaves the current location code and slot 1 unchanged.
                if (((EnhancedControls.CEnhancedTextBox)htControls["_" + Other.FixRuntimeControlName("txtLocation" + var_locnrstr, "main").ToLower(cul)]).Text != "")
				{
                    var__main_currentlocationcode = ((EnhancedControls.CEnhancedTextBox)htControls["_" + Other.FixRuntimeControlName("txtLocation" + var_locnrstr, "main").ToLower(cul)]).Text;
                    ((string[])var__main_ini)[1] = var__main_currentlocationcode;
                }
                
				return var_return;
            }
            catch (Exception err)
            {
                ShowError(err, "__main_rbtnlocation_click");
                return var_return;
            }
        }

		/// <summary>
		/// Uses the chosen country index to build a page address from __main_al2, fetches it, and
		/// passes the HTML to __main_browsesubregional. It returns the index on success and "" when
		/// nothing came back.
		/// </summary>
		private string __main_cbxcountry_selectionchanged(string var__main_index, string var__main_value)
        {
            string var_html = "";
            string var_return = "";
            try
            {
                __main_cbxcity.Visible = true;
                var__main_regioni = var__main_index;
                // An empty index string is read as 0.
                var__main_txt = ("http://weather.yahoo.com/") + __main_al2[((int)(var__main_index == "" ? 0d : Double.Parse(var__main_index)))].ToString();
                var_html = __main_webrequest(var__main_txt);
                if (!LCompareEqual(var_html, ""))
				{
                    __main_browsesubregional(var_html);
                    if (__main_cbxcity.Items.Count > 1)
					{
                        // The letter filter is shown only when there are at least two cities and
                        // the first and last start with the same character. For example, "Ab..."
                        // and "Az..." show it and select its first entry.
                        if (((object)__main_cbxcity.Items[0]).ToString()[0].ToString() == ((object)__main_cbxcity.Items[(int)(__main_cbxcity.Items.Count - 1)]).ToString()[0].ToString())
						{
                            __main_cbxalphabet.Visible = true;
                            __main_cbxalphabet.SelectedIndex = 0;
                        } else {
                            __main_cbxalphabet.Visible = false;
                        }
                    } else {
                        __main_cbxalphabet.Visible = false;
                    }
                    return var__main_regioni;
                } else {
                    // On an empty response the city list is still visible but is not refilled.
                    return "";
                }
                
            }
            catch (Exception err)
            {
                
				ShowError(err, "__main_cbxcountry_selectionchanged");
                return var_return;
            }
        }

        /// <summary>
        /// Writes defaults into slots 0, 3, 4, 6, 7, 8, 9, 11 and 12. Slots 1, 2, 5 and 10 keep
        /// their values.
        /// </summary>
        private string __main_setdefaultini()
		{
            try
            {
                ((string[])var__main_ini)[4] = "10";
                ((string[])var__main_ini)[3] = "0";
                ((string[])var__main_ini)[0] = "default";
                ((string[])var__main_ini)[6] = "0";
                ((string[])var__main_ini)[7] = "0";
                ((string[])var__main_ini)[8] = "0";
				((string[])var__main_ini)[9] = "mm/dd/yy";
                ((string[])var__main_ini)[11] = "1";
                ((string[])var__main_ini)[12] = "1";
                return "";
            }
            catch (Exception err)
            {
                ShowError(err, "__main_setdefaultini");
                return "";
            }
        }

        /// <summary>
        /// Shows only the continent picker, hiding country, city and letter pickers so no earlier
        /// choices stay on screen, then fills it from the fetched main page.
        /// </summary>
        private string __main_getlocation()
		{
            string var_html = "";
            try
            {
                __main_cbxcontinent.Visible = true;
                __main_cbxcountry.Visible = false;
                __main_cbxcity.Visible = false;
                __main_cbxalphabet.Visible = false;
                var_html = __main_webrequest("http://weather.yahoo.com/");
                __main_browselocations(var_html);
                return "";
            }
            catch (Exception err)
            {
                ShowError(err, "__main_getlocation");
                return "";
            }
        }

        /// <summary>
        /// Sets the font size to fs times the scale, both parsed with cul and with empty read as 0.
        /// If the text is wider than 110 it breaks the text into two lines with a CR LF.
        /// </summary>
        private string __main_trimweathercondition(string var__main_cond, string var__main_fs)
		{
            string var_pos = "";
            int var_index = 0;
            string var_return = ""; 
            try
            {
                // On the recursive call, var_pos is restored from localVars. A field value of 1
                // resets the field and returns the text as passed in.
                if (err__main_trimweathercondition > 0)
                {
                    var_pos = localVars[0];
                    if (err__main_trimweathercondition == 1)
                    {
                        err__main_trimweathercondition = 0;
                        return var__main_cond;
                    }
                }
                var_index = 1;
                __main_font1.Size = (var__main_fs == "" ? 0d : Double.Parse(var__main_fs, cul)) * (var__main_scale == "" ? 0d : Double.Parse(var__main_scale, cul));
                __main_drw.Font = __main_font1.Value;

                if (__main_drw.StringWidth(var__main_cond) > 110)
				{
                    // The first space at or after index 8 is preferred. In "Partly Cloudy and
                    // Windy" that is index 13, giving "Partly Cloudy" and "and Windy" on two
                    // lines.
                    var_pos = var__main_cond.IndexOf(" ", 8).ToString();
                    if ((var_pos == "" ? 0d : Double.Parse(var_pos)) >= 6)
					{
                        var__main_cond = Other.SubString(var__main_cond, 0, (int)(var_pos == "" ? 0d : Double.Parse(var_pos))) + "\r\n" + Other.SubString(var__main_cond, (int)((var_pos == "" ? 0d : Double.Parse(var_pos)) + 1), (int)((double)var__main_cond.Length - 1));
                    } else {
                        // When no space is found, the first slash at or after index 8 is used
                        // instead. When neither is found, the text is left as one line.
                        var_pos = var__main_cond.IndexOf("/", 8).ToString();
                        if ((var_pos == "" ? 0d : Double.Parse(var_pos)) > -1)
						{
                            var__main_cond = Other.SubString(var__main_cond, 0, (int)(var_pos == "" ? 0d : Double.Parse(var_pos))) + "\r\n" + Other.SubString(var__main_cond, (int)((var_pos == "" ? 0d : Double.Parse(var_pos)) + 1), (int)((double)var__main_cond.Length - 1));
                        }
                    }
                }
                var_return = var__main_cond;
            }
            catch (Exception err)
            {
                // Any failure from the font size on goes through one recursive call, which
                // returns the condition text unwrapped.
                if (var_index > 0)
				{
                    lastError = err;
                    err__main_trimweathercondition = var_index;
                    localVars = new string[]{var_pos};
                    return __main_trimweathercondition(var__main_cond, var__main_fs);
                } else {
                    ShowError(err, "__main_trimweathercondition");
                    return "";
                }
                
            }
            // Reached after a normal run, and returns the text, wrapped or not.
            return var_return;
        }
    }
}
