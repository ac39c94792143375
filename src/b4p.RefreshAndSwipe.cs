/*
 * Rescales the main screen's controls by a shared scale factor, switches the display language, and
 * stores settings flags in the shared var__main_ini array. It also manages location slots, reloads
 * weather data from a cached or remote RSS feed, and turns swipe gestures into navigation. The
 * methods share state held mostly as strings: var__main_scale, var__main_ini, var__main_location,
 * var__main_locationi and var__main_currentlocationcode. Refreshing is the hub: it parses the
 * feed, writes summary strings to registry values chosen by ini elements 7 and 8, and the swipe
 * handler calls it after moving to another location. Every method returns an empty string, and
 * each catches exceptions and reports them through ShowError under its own name.
 */
using Dbasic.EnhancedControls;
using System;
using System.Windows.Forms;
using System.IO;


namespace Dbasic
{
    public partial class b4p 
    {
        
        /// <summary>
        /// Multiplies each supported control's Left, Top, Height and Width by var__main_scale,
        /// truncating each product to int, so with scale "1.5" a width of 15 becomes 22. The factor
        /// is applied to the current values, so a second call compounds it. An empty scale string
        /// counts as 0 and collapses every scaled control to zero size.
        /// </summary>
        string __main_changetovga()
        {
            string index = null;
            string controlType = null;
            string controlName = null;

            
            try
            {
                
                // var__main_controls gets the names of the controls on "main". An empty array
                // gives lastIndex -1, so the loop body never runs and only the scroll bar is
                // rescaled.
                var__main_controls = Other.GetControls("main", "");
                
                
                index = "0";
                
                // Both bounds are doubles so they can be compared with the position parsed from
                // the string index.
                double lastIndex = var__main_controls.Length - 1d;
                double position = double.Parse(index, cul);
                
                // The loop index is kept as a culture-formatted string and parsed back each pass,
                // so position and index must stay in step; both advance together below.
                while (position <= lastIndex)
                {
                    
                    {
                        // A null entry becomes an empty name, which is then passed to
                        // Other.ControlType.
                        controlName = var__main_controls[int.Parse(index, cul)] ?? "";
                        
                        controlType = Other.ControlType("main", controlName);
                        
                        
                        // Only these nine control types are resized in the loop. Any other type
                        // keeps its geometry; the scroll bar gets its own scaling after the loop.
                        if (LCompareEqual(controlType, "CheckBox") || LCompareEqual(controlType, "TextBox") || LCompareEqual(controlType, "Label") || LCompareEqual(controlType, "Button") || LCompareEqual(controlType, "Panel") || LCompareEqual(controlType, "Image") || LCompareEqual(controlType, "ComboBox") || LCompareEqual(controlType, "ImageButton") || LCompareEqual(controlType, "RadioBtn"))
                        {

                            // if it is a vga control then change the size to fit the screen

                            ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Left) = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Left));
                            ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Top) = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Top));
                            ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Height) = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Height));
                            ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Width) = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Width));
                            // The font is rebuilt at the scaled size, keeping its name and style,
                            // only when cPPC does not equal "true" ignoring case. When cPPC is
                            // "true", only the geometry changes.
                            if ((!(cPPC.ToLower(cul) == "true")).ToString(cul).ToLower(cul).ToLower(cul) == "true".ToLower(cul))
                            {
                                (htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Font = new System.Drawing.Font(((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Font.Name), (float)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * ((htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Font.Size)), (htControls["_" + Dbasic.Other.FixRuntimeControlName(controlName, "main").ToLower(cul)] as Control).Font.Style);
                            }
                        }
                                            
                    }
                    
                    
                    
                    {
                        // Advancing position and then rewriting index from it keeps the two in
                        // step. The next pass reads the control at int.Parse(index).
                        position += 1;
                        index = position.ToString(cul);
                    }
                    
                }
                
                
                // also apply to the vscroll

                __main_vscroll.Left = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.Left);
                __main_vscroll.Top = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.Top);
                __main_vscroll.Height = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.Height);
                __main_vscroll.Width = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.Width);
                // The scroll range and step sizes use the same factor and truncation as the
                // geometry, so with scale 1.5 a SmallChange of 1 stays 1.
                __main_vscroll.Maximum = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.Maximum);
                __main_vscroll.LargeChange = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.LargeChange);
                __main_vscroll.SmallChange = (int)((var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul)) * __main_vscroll.SmallChange);
                
                return "";
            }
            catch (Exception ex)
            {
                // The error is shown and an empty string is returned, so callers carry on.
                // Controls scaled before the failure keep their new size.
                ShowError(ex, "__main_changetovga");
                return "";
            }
        }


        // changes language and refreshes the text

        string __main_rbtrussian_click()
        {
            try
            {
                // Setting the language index first lets the three following calls load and apply
                // that language's texts. The Russian, Portuguese, French and Japanese handlers
                // differ only in the constant they assign.
                var__main_language_i = var__main_crussian;
                __main_loadlanguagetext();
                __main_loadweathercondtexts();
                __main_updatelanguage();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_rbtrussian_click");
                return "";
            }
        }
        
        string __main_chbs2u_click()
        {
            try
            {
                // The checkbox state becomes "true" or "false" as a string, and element 7 of
                // var__main_ini is set from it. The value is "2" when __main_chbs2u2 is also
                // checked, "1" when only this box is checked, and "0" when it is unchecked.
                // __main_refreshweather reads this element to decide which summary goes to the
                // UserWeather registry value.
                switch (__main_chbs2u.Checked.ToString(cul).ToLower(cul))
                {


                    case ("true"):
                        

                        if ((__main_chbs2u2.Checked.ToString(cul).ToLower(cul) == "true".ToLower(cul)))
                        {
                            (var__main_ini as object[])[int.Parse("7", cul)] = "2";
                        }
                        else
                        {
                            (var__main_ini as object[])[int.Parse("7", cul)] = "1";
                        }
                        
                        
                        break;

                    default:
                        
                        (var__main_ini as object[])[int.Parse("7", cul)] = "0";
                        
                        
                        break;
                }
                
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_chbs2u_click");
                return "";
            }
        }

        
        string __main_rbtportuguese_click()
        {
            try
            {
                // Same sequence as the Russian handler, with the Portuguese language constant.
                var__main_language_i = var__main_cportuguese;
                __main_loadlanguagetext();
                __main_loadweathercondtexts();
                __main_updatelanguage();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_rbtportuguese_click");
                return "";
            }
        }
        
        string __main_mnubackto2_click()
        {
            try
            {
                // Closing form 3 is this menu item's only action.
                __main_form3.close();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_mnubackto2_click");
                return "";
            }
        }
        
        string __main_chblocation_click()
        {
                string oldLocation = null;
                string slot = null;
            
            try
            {
                // The slot is a single character: the one at position 11 of the sender's name
                // after its first character is dropped and Other.UnfixModuleName is applied. Only
                // one digit of slot number can therefore be read.
                slot = Other.UnfixModuleName(sender.Substring(1, sender.Length - 1))[11].ToString(cul);
                // The old text is read before the box is cleared, because it is the key passed to
                // __main_deletelocationcache.
                oldLocation = ((htControls["_" + Dbasic.Other.FixRuntimeControlName("txtLocation" + slot, "main").ToLower(cul)] as Control).Text);
                
                (htControls["_" + Dbasic.Other.FixRuntimeControlName("txtLocation" + slot, "main").ToLower(cul)] as Control).Text = "";
                
                __main_deletelocationcache(oldLocation);
                
                (__main_form3 as Control).Refresh();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_chblocation_click");
                return "";
            }
            
        }
        
        string __main_chbadd_click()
        {
            string slot = null;
            try
            {
                // Here the slot is the single character at position 6 of the unfixed sender name.
                slot = Other.UnfixModuleName(sender.Substring(1, sender.Length - 1))[6].ToString(cul);
                __main_pnlsearchlocations_show(slot);
                // The response object is replaced with a new one and registered again under the
                // same key. Removing the old entry first leaves the key free for the Add.
                htControls.Remove("__main_response");
                __main_response = new HTTP.WebResponse();
                htControls.Add("__main_response", __main_response);
                // The name lookup table gets an entry for the new response only if it has none, so
                // repeated clicks do not add duplicates.
                if (!CEnhancedObject.htShemotAzamim.Contains(__main_response))
                {
                    CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
                }
                
                // The location lookup runs before the slot's text box is read below, and the slot
                // stores whatever text is in the box after this call.
                __main_getlocation();
                
                (htControls["_" + Dbasic.Other.FixRuntimeControlName("rbtnLocation" + slot, "main").ToLower(cul)] as CEnhancedRadioBtn).Checked = bool.Parse("true".ToLower(cul));
                
                // The slot's radio button is checked, the box text is stored in var__main_location
                // at the slot index, and that slot becomes the current location index.
                var__main_location[int.Parse(slot, cul)] = (htControls["_" + Dbasic.Other.FixRuntimeControlName("txtLocation" + slot, "main").ToLower(cul)] as Control).Text;
                var__main_locationi = slot;
                
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_chbadd_click");
                return "";
            }
        }
        
        /// <summary>
        /// Only the language panel stays visible; the locations and settings panels and the
        /// location description label are hidden.
        /// </summary>
        string __main_rbtnlanguage_click()
        {
            try
            {
                (__main_pnllocations1 as Control).Visible = bool.Parse("false".ToLower(cul));
                (__main_pnlsettings as Control).Visible = bool.Parse("false".ToLower(cul));
                (__main_pnllanguage as Control).Visible = bool.Parse("true".ToLower(cul));
                (__main_lbllocationdescription as CEnhancedLabel).Visible = bool.Parse("false".ToLower(cul));
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_rbtnlanguage_click");
                return "";
            }
        }
        
        string __main_rbtfrench_click()
        {
            try
            {
                // Same sequence as the Russian handler, with the French language constant.
                var__main_language_i = var__main_cfrench;
                __main_loadlanguagetext();
                __main_loadweathercondtexts();
                __main_updatelanguage();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_rbtfrench_click");
                return "";
            }
        }
        
        /// <summary>
        /// Mode "2" deletes the cached default.cache, switches mode to "0" and reads the feed
        /// through __main_getlocalrss. Any other mode reads it through __main_getremoterss. Only
        /// mode "0" at the end shows and redraws form 1, so a "2" call always ends with a redraw.
        /// </summary>
        string __main_refreshweather(string var__main_mode)
        {
            // gets the latest weather data from yahoo

            string rss = null;

            try
            {
                // The busy message joins text entries 40 and 55 with a line break and appends
                // "...". Form 1 is then refreshed so the message is painted before the slow fetch.
                __main_messageon((var__main_text as object[])[40] + "\r\n" + (var__main_text as object[])[55] + "...");
                
                (__main_form1 as Control).Refresh();

                // if this is a refresh, refresh from the remote, otherwise,
                // try first from the cached answer

                switch (var__main_mode)
                {

                    case ("2"):
                        
                        // delete cached answer
                        var__main_mode = "0";
                        // The file is deleted only if it exists, so a missing cache file does not
                        // raise an error.
                        if (File.Exists(Path.Combine(b4pdir, b4pdir + "\\cache\\default.cache")).ToString(cul).ToLower(cul) == "true".ToLower(cul))
                        {
                            File.Delete(Path.Combine(b4pdir, b4pdir + "\\cache\\default.cache"));
                        }
                        
                        
                        
                        rss = __main_getlocalrss("http://weather.yahooapis.com/forecastrss?p=" + var__main_currentlocationcode + "&d&u=f");
                        
                        break;
                        

                    default:
                        
                        // get remote rss
                        rss = __main_getremoterss("http://weather.yahooapis.com/forecastrss?p=" + var__main_currentlocationcode + "&d&u=f");
                        
                        break;
                }
                
                
                // The same RSS text feeds both parsers. They fill var__main_weathercurrent and
                // var__main_weatherforecast, which the registry strings below read.
                __main_parseweathercurrent(rss);
                __main_parseweatherforecast(rss);
                
                // register the last checked temperature
                
                
                
                switch ((var__main_ini as string[])[int.Parse("7", cul)])
                {

                    // Ini element 7 is checked by two separate switches. Only "1" or "2" writes
                    // anything, and only "1" creates the subkey before writing. With "1" the value
                    // is "C|" + current[19] + "|" + current[20] + "°" + current[5] + " - " +
                    // current[18].
                    case ("1"):
                        
                        
                        __main_reg.CreateSubKey("", var__main_sukey);
                        __main_reg.SetStringValue(var__main_sukey, "UserWeather", "C|" + (var__main_weathercurrent as object[])[int.Parse("19", cul)] + "|" + (var__main_weathercurrent as object[])[int.Parse("20", cul)] + "°" + (var__main_weathercurrent as object[])[int.Parse("5", cul)] + " - " + (var__main_weathercurrent as object[])[int.Parse("18", cul)]);
                        

                        break;
                }

                switch ((var__main_ini as string[])[int.Parse("7", cul)])
                {

                    case ("2"):
                        
                        
                        // With "2" the value uses forecast row 0. For example, fields 5, 3, 2 and
                        // 4 of "a", "b", "c", "d", with current[5] "u", give "C|a|b°u / c°u - d".
                        __main_reg.SetStringValue(var__main_sukey, "UserWeather", "C|" + (var__main_weatherforecast as object[,])[0, int.Parse("5", cul)] + "|" + (var__main_weatherforecast as object[,])[0, int.Parse("3", cul)] + "°" + (var__main_weathercurrent as object[])[int.Parse("5", cul)] + " / " + (var__main_weatherforecast as object[,])[0, int.Parse("2", cul)] + "°" + (var__main_weathercurrent as object[])[int.Parse("5", cul)] + " - " + (var__main_weatherforecast as object[,])[0, int.Parse("4", cul)]);
                        
                        
                        break;
                }
                
                                
                
                // Ini element 8 controls the DisplayString value under var__main_lvmkey the same
                // way. "1" creates the subkey and writes the current-conditions text without the
                // "C|" prefix, "2" writes the forecast text, and any other value writes nothing.
                switch ((var__main_ini as string[])[int.Parse("8", cul)])
                {

                    case ("1"):
                        
                        
                        __main_reg.CreateSubKey("", var__main_lvmkey);
                        __main_reg.SetStringValue(var__main_lvmkey, "DisplayString", "" + (var__main_weathercurrent as object[])[int.Parse("20", cul)] + "°" + (var__main_weathercurrent as object[])[int.Parse("5", cul)] + " - " + (var__main_weathercurrent as object[])[int.Parse("18", cul)]);

                        break;
                }

                switch ((var__main_ini as string[])[int.Parse("8", cul)])
                {

                    case ("2"):
                        
                        
                        __main_reg.SetStringValue(var__main_lvmkey, "DisplayString", "" + (var__main_weatherforecast as object[,])[0, int.Parse("3", cul)] + "°" + (var__main_weathercurrent as object[])[int.Parse("5", cul)] + " / " + (var__main_weatherforecast as object[,])[0, int.Parse("2", cul)] + "°" + (var__main_weathercurrent as object[])[int.Parse("5", cul)] + " - " + (var__main_weatherforecast as object[,])[0, int.Parse("4", cul)]);
                        
                        break;
                }
                
                // The window's minimize box is turned on after each refresh, whatever the mode.
                __main_flb.MinimizeBox = bool.Parse("true".ToLower(cul));
                
                // Only mode "0", which a "2" call becomes, shows form 1 and redraws the weather
                // display.
                if (LCompareEqual(var__main_mode, "0"))
                {
                    
                    __main_form1.show();
                    
                    
                    __main_display();
                    
                    (__main_form1 as Control).Refresh();
                }
                
                // The busy message shown at the start is hidden on success, and in the catch
                // below on an exception.
                __main_messageoff();
                
                return "";
            }
            catch (Exception ex)
            {
                // The busy panel is hidden before the error is shown, so it does not stay on
                // screen after a failure.
                __main_messageoff();
                ShowError(ex, "__main_refreshweather");
                return "";
            }
        }
        
        
        string __main_mnulanguage_click()
        {
            try
            {
                (__main_mnulanguage as CEnhancedMenu).Checked = bool.Parse("true".ToLower(cul));
                (__main_mnudefaultsettings as CEnhancedMenu).Checked = bool.Parse("false".ToLower(cul));
                (__main_mnulocations as CEnhancedMenu).Checked = bool.Parse("false".ToLower(cul));
                
                // The menu check marks are set first; then the same panel switching as the
                // language radio button runs.
                __main_rbtnlanguage_click();
                
                (__main_lbllocationdescription as CEnhancedLabel).Visible = bool.Parse("false".ToLower(cul));
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_mnulanguage_click");
                return "";
            }
        }
        
        string __main_flb3_resize()
        {
            // resize controls to fit better
            // when in landscape or portrait modes

            
            try
            {
                // The -52 and +52 cancel out, so the test is simply width greater than height. A
                // square screen takes the portrait branch.
                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 + 52d)
                {
                    // landscape
                    __main_setlandscapemode();
                    
                }
                else
                {
                    
                    // portrait
                    __main_setportraitmode();
                }
                
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_flb3_resize");
                return "";
            }
        }
        
        /// <summary>
        /// The swipe threshold is 50 times var__main_scale, so a scale of "2" gives 100 pixels. The
        /// direction code comes from __main_mousemove, and an empty code means no gesture. The
        /// start points var__main_sw_x0 and var__main_sw_y0 are read as shared state; an empty
        /// coordinate string counts as 0.
        /// </summary>
        string __main_form1_mouseup(string var__main_x, string var__main_y)
        {
            // detect and goto next/previous location
            
            string threshold = null;
            string direction = null;
            string locationIndex = null;
            string locationCode = null;

            try
            {
                threshold = (50d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale, cul))).ToString(cul);
                direction = __main_mousemove(var__main_x, var__main_y);
                
                if (LCompareEqual(direction, ""))
                {
                    return "";
                }
                
                
                // "U" opens settings only if the pointer ended more than the threshold above its
                // start point. "D" minimizes only if it ended more than the threshold below it.
                if (LCompareEqual(direction, "U"))
                {
                    
                    if (((var__main_sw_y0 == "" ? 0d : double.Parse(var__main_sw_y0, cul)) - (var__main_y == "" ? 0d : double.Parse(var__main_y, cul))) > (threshold == "" ? 0d : double.Parse(threshold, cul)))
                    {
                        
                        // if user swipes up the screen
                        
                        __main_mnusettings_click();
                    }
                }
                
                if (LCompareEqual(direction, "D"))
                {
                    
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) - (var__main_sw_y0 == "" ? 0d : double.Parse(var__main_sw_y0, cul))) > (threshold == "" ? 0d : double.Parse(threshold, cul)))
                    {
                        
                        // if user swipes down the screen
                        __main_mnumin_click();
                    }
                    
                }
                
                // "H" moves through saved locations. A right swipe searches forward from the
                // current index and a left swipe searches backward, skipping empty slots. The
                // first non-empty slot becomes current and triggers __main_refreshweather("2").
                if (LCompareEqual(direction, "H"))
                {
                    locationIndex = var__main_locationi;
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - (var__main_sw_x0 == "" ? 0d : double.Parse(var__main_sw_x0, cul))) > (threshold == "" ? 0d : double.Parse(threshold, cul)))
                    {
                        
                        // The forward search runs only while the current index is below
                        // var__main_locationsnb. For example, with index 1, count 3, slot 2 empty
                        // and slot 3 set, it tests slot 2, then selects slot 3.
                        if ((locationIndex == "" ? 0d : double.Parse(locationIndex, cul)) < (var__main_locationsnb == "" ? 0d : double.Parse(var__main_locationsnb, cul)))
                        {
                            for (;;)
                            {
                                // if user swipes to the right
                                locationIndex = ((locationIndex == "" ? 0d : double.Parse(locationIndex, cul)) + 1d).ToString(cul);
                                
                                
                                // get next location in list
                                locationCode = (var__main_location as string[])[int.Parse(locationIndex, cul)] ?? "";
                                
                                
                                if (!LCompareEqual(locationCode, ""))
                                {
                                    
                                    // there is a location in this selection
                                    var__main_locationi = locationIndex;
                                    var__main_currentlocationcode = (var__main_location as string[])[int.Parse(locationIndex, cul)] ?? "";
                                    
                                    __main_refreshweather("2");       
                                        
                                    return "";
                                }
                                
                                // if never found a selection then get out
                                if (CompareEqual(locationIndex, var__main_locationsnb))
                                {
                                    // The forward search stops once the index equals
                                    // var__main_locationsnb, leaving the current location
                                    // unchanged.
                                    break;
                                }
                            }
                        }
                    }

                    // A swipe cannot pass both tests, because the gap cannot be above the
                    // threshold and below its negative at once. So at most one direction search
                    // runs.
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - (var__main_sw_x0 == "" ? 0d : double.Parse(var__main_sw_x0, cul))) < 0d - (threshold == "" ? 0d : double.Parse(threshold, cul)))
                    {
                        if ((locationIndex == "" ? 0d : double.Parse(locationIndex, cul)) > 0d)
                        {
                            // The backward search tests slots down to and including 0. Reaching 0
                            // without finding a location leaves the current location unchanged.
                            do
                            {
                                // if user swipes to the left
                                locationIndex = ((locationIndex == "" ? 0d : double.Parse(locationIndex, cul)) - 1d).ToString(cul);
                                
                                
                                // get previous location in list
                                locationCode = (var__main_location as string[])[int.Parse(locationIndex, cul)] ?? "";
                                
                                
                                if (!LCompareEqual(locationCode, ""))
                                {
                                    
                                    var__main_locationi = locationIndex;
                                    var__main_currentlocationcode = (var__main_location as string[])[int.Parse(locationIndex, cul)] ?? "";
                                    
                                    
                                    // The location index and code are set before the refresh,
                                    // because __main_refreshweather builds its feed request from
                                    // var__main_currentlocationcode.
                                    __main_refreshweather("2");                      
                                        
                                    return "";
                                }
                            }
                            while (!LCompareEqual(locationIndex, "0"));
                            
                        }
                    }
                }
                
                
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_form1_mouseup");
                return "";
            }
        }
        
        string __main_messageoff()
        {
            try
            {
                (__main_pnlmessage as CEnhancedPanel).Visible = bool.Parse("false".ToLower(cul));
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_messageoff");
                return "";
            }
        }
        
        string __main_rbtjapanese_click()
        {
            try
            {
                // Same sequence as the Russian handler, with the Japanese language constant.
                var__main_language_i = var__main_cjapanese;
                __main_loadlanguagetext();
                __main_loadweathercondtexts();
                __main_updatelanguage();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_rbtjapanese_click");
                return "";
            }
        }
    }
}
