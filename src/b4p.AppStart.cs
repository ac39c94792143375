/*
 * Sets up the main weather form at start-up and works out the difference between two date or time
 * strings in a chosen unit. __main_app_start builds each runtime object the same way: it removes
 * any old entry from htControls, creates the object, stores it under its name and registers it in
 * CEnhancedObject.htShemotAzamim. It then sizes controls from the screen, runs the ini, language
 * and theme loaders, and wires click handlers for every location slot. Next it picks the current
 * location, reads weather RSS from a cache file or the network, parses it and draws the form.
 * __main_datediff writes to the shared dateFormat and timeFormat fields as a side effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;

namespace Dbasic {
	 public partial class b4p {
		/// <summary>
		/// Returns the difference dt2 minus dt1 as culture-formatted text in days ("d"), hours
		/// ("h"), minutes ("m") or seconds ("s"). Any other unit gives "", and any exception is
		/// reported through ShowError and also gives "".
		/// </summary>
		private string __main_datediff(string var__main_units, string var__main_dt1, string var__main_dt2) {
			string var__main_dt1int = "";
			string var__main_dt2int = "";
		try { 
			if (LCompareEqual(var__main_units, "d")) {
				// Lowercasing and then replacing m with M turns the pattern into "MM/dd/yyyy",
				// month first; it is kept in the shared dateFormat field.
				dateFormat = "mm/dd/yyyy".ToLower(cul).Replace("m", "M");
				var__main_dt1int = Other.DateTimeParse(var__main_dt1, dateFormat).ToString(cul);
				var__main_dt2int = Other.DateTimeParse(var__main_dt2, dateFormat).ToString(cul);
				// Each parsed value is turned to text and back to a double, with empty text
				// counting as 0, and the difference is divided by TicksPerDay. The values are
				// therefore treated as tick counts: a gap of 36 hours of ticks gives "1.5".
				return ((((string.IsNullOrEmpty(var__main_dt2int))?(0):((double.Parse(var__main_dt2int, cul)))) - ((string.IsNullOrEmpty(var__main_dt1int))?(0):((double.Parse(var__main_dt1int, cul))))) / TimeSpan.TicksPerDay).ToString(cul);
			}
			if (LCompareEqual( var__main_units, "h")) {
				// The Replace calls leave "HH:mm" unchanged, so hour and minute differences parse
				// only hours and minutes and ignore seconds.
				timeFormat = "HH:mm".Replace("M", "m").Replace("S", "s").Replace("T", "t");
				var__main_dt1int = Other.DateTimeParse(var__main_dt1, timeFormat).ToString(cul);
				var__main_dt2int = Other.DateTimeParse(var__main_dt2, timeFormat).ToString(cul);
				return ((((string.IsNullOrEmpty(var__main_dt2int))?(0):((double.Parse(var__main_dt2int, cul)))) - ((string.IsNullOrEmpty(var__main_dt1int))?(0):((double.Parse(var__main_dt1int, cul))))) / TimeSpan.TicksPerHour).ToString(cul);
			}
			if (LCompareEqual( var__main_units, "m")) {
				timeFormat = "HH:mm".Replace("M", "m").Replace("S", "s").Replace("T", "t");
				var__main_dt1int = Other.DateTimeParse(var__main_dt1, timeFormat).ToString(cul);
				var__main_dt2int = Other.DateTimeParse(var__main_dt2, timeFormat).ToString(cul);
				return ((((string.IsNullOrEmpty(var__main_dt2int))?(0):((double.Parse(var__main_dt2int, cul)))) - ((string.IsNullOrEmpty(var__main_dt1int))?(0):((double.Parse(var__main_dt1int, cul))))) / TimeSpan.TicksPerMinute).ToString(cul);
			}
			if (LCompareEqual( var__main_units, "s")) {
				// Only the seconds unit parses a pattern with seconds; here the divisor is
				// TicksPerSecond.
				timeFormat = "HH:mm:ss".Replace("M", "m").Replace("S", "s").Replace("T", "t");
				var__main_dt1int = Other.DateTimeParse(var__main_dt1, timeFormat).ToString(cul);
				var__main_dt2int = Other.DateTimeParse(var__main_dt2, timeFormat).ToString(cul);
				return ((((string.IsNullOrEmpty(var__main_dt2int))?(0):((double.Parse(var__main_dt2int, cul)))) - ((string.IsNullOrEmpty(var__main_dt1int))?(0):((double.Parse(var__main_dt1int, cul))))) / TimeSpan.TicksPerSecond).ToString(cul);
			}
			// An unknown unit falls through every branch to an empty string and not to zero.
			return "";
		} 
		catch (Exception ex) 
		{ ShowError(ex,"__main_datediff"); return "";}
		}


		/// <summary>
		/// Builds the whole start-up state in a fixed order and always returns "". A failure at any
		/// step stops the remaining steps, reports through ShowError and returns "".
		/// </summary>
		private string __main_app_start() {
			string var__main_st = "";
			string var__main_rss = "";
		try { 
			// Removing the key before Add means a repeated start replaces the entry under this
			// name instead of adding a second one.
			htControls.Remove("__main_process");
			__main_process = new Door.Object(bool.Parse("False".ToLower(cul)));
			htControls.Add("__main_process",__main_process);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_process)) {CEnhancedObject.htShemotAzamim.Add(__main_process,"__main_process");} 
			__main_process.CreateNew("System.Diagnostics.Process" + Door.Object.System_NS);
			htControls.Remove("__main_startinfo");
			__main_startinfo = new Door.Object(bool.Parse("False".ToLower(cul)));
			htControls.Add("__main_startinfo",__main_startinfo);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_startinfo)) {CEnhancedObject.htShemotAzamim.Add(__main_startinfo,"__main_startinfo");} 
			// StartInfo is read from the process object created just above, so this line must
			// follow CreateNew.
			__main_startinfo.Value = (__main_process.GetProperty("StartInfo"));
			// A 320-pixel-wide screen gets smaller font sizes and wscale "80"; any other width
			// keeps the fonts and sets wscale to "0".
			if ((Screen.PrimaryScreen.Bounds.Width).ToString(cul) == "320") {
				var__main_wscale = "80";
				var__main_bigfont = "10";
				var__main_titlefont = "9";
				var__main_headingfont = "9";
				var__main_normalfont = "9";
				var__main_messagefont = "8";
				var__main_settingsfont = "8";
			} else {
				var__main_wscale = "0";
			}
			// The 52 pixels are taken off the height before comparing. For example, a height of
			// 640 leaves 588, which is over 400, so scale becomes "2"; a height of 320 leaves 268
			// and keeps the current scale.
			if ((((double)(Screen.PrimaryScreen.Bounds.Height-52))>400)) {
				var__main_scale = "2";
			}
			htControls.Remove("__main_progressbar");
			// Position and size are multiplied by scale, so scale "2" gives left 100, top 20,
			// width 340 and height 60. An empty scale counts as 0 and gives a zero-sized bar.
			__main_progressbar = new ProgressBar.ProgressBar(CEnhancedObject.GetControlStringOrRef("main","Form1"),(int)(50*(((string.IsNullOrEmpty(var__main_scale))?(0):((double.Parse(var__main_scale, cul)))))) ,(int)(10*(((string.IsNullOrEmpty(var__main_scale))?(0):((double.Parse(var__main_scale, cul)))))) ,(int)(170*(((string.IsNullOrEmpty(var__main_scale))?(0):((double.Parse(var__main_scale, cul)))))) ,(int)(30*(((string.IsNullOrEmpty(var__main_scale))?(0):((double.Parse(var__main_scale, cul)))))) );
			htControls.Add("__main_progressbar",__main_progressbar);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_progressbar)) {CEnhancedObject.htShemotAzamim.Add(__main_progressbar,"__main_progressbar");} 
			__main_progressbar.Enabled = (bool.Parse("False".ToLower(cul)));
			__main_progressbar.Visible = (bool.Parse("False".ToLower(cul)));
			// Later steps read var__main_ini, var__main_theme and var__main_text, which this
			// method does not fill itself, so these loaders have to run first.
			__main_checkmeout();
			__main_checkapptodate();
			__main_loadini();
			__main_loadlanguagetext();
			__main_loadweathercondtexts();
			__main_setdefaultthemecolors();
			__main_loadthemeini();
			__main_form1.Text = (var__main_programname);
			// The check goes through a bool-to-text round trip, but the effect is simple: the menu
			// item is enabled only when cPPC is "true" in any letter case.
			if (((!(cPPC.ToLower(cul) == "true")).ToString(cul).ToLower(cul).ToLower(cul) == "true")) {
				__main_mnumin.Enabled = (bool.Parse("False".ToLower(cul)));
			} else {
				__main_mnumin.Enabled = (bool.Parse("True".ToLower(cul)));
			}
			htControls.Remove("__main_reg");
			__main_reg = new Registry.Registry();
			htControls.Add("__main_reg",__main_reg);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_reg)) {CEnhancedObject.htShemotAzamim.Add(__main_reg,"__main_reg");} 
			__main_reg.RootKey((uint)(2147483649));
			htControls.Remove("__main_hw");
			__main_hw = new Hardware();
			htControls.Add("__main_hw",__main_hw);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_hw)) {CEnhancedObject.htShemotAzamim.Add(__main_hw,"__main_hw");} 
			htControls.Remove("__main_drw");
			// Both the drawer here and the scroll bar below must exist before __main_changetovga
			// and the font assignment further down.
			__main_drw = new ImageLibEx.DrawerEx((Form)(object)CEnhancedObject.GetControlStringOrRef("main","Form1"),(false));
			htControls.Add("__main_drw",__main_drw);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_drw)) {CEnhancedObject.htShemotAzamim.Add(__main_drw,"__main_drw");} 
			htControls.Remove("__main_vscroll");
			// The scroll bar sits on Form3 and runs from 0 to 150 with both steps set to 25, which
			// gives seven positions.
			__main_vscroll = new ScrollBar.ScrollBar(CEnhancedObject.GetControlStringOrRef("main","Form3"),(210),(30),(15),(125),(bool.Parse("True".ToLower(cul))));
			htControls.Add("__main_vscroll",__main_vscroll);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_vscroll)) {CEnhancedObject.htShemotAzamim.Add(__main_vscroll,"__main_vscroll");} 
			// ValueChanged goes to the shared handler CEnhancedObject.MetapelEruim, the same one
			// used for the form resize and activation events below.
			__main_vscroll.ValueChanged += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_vscroll.Minimum = (0);
			__main_vscroll.Maximum = (150);
			__main_vscroll.LargeChange = (25);
			__main_vscroll.SmallChange = (25);
			if ((((double)(Screen.PrimaryScreen.Bounds.Height-52))>400)) {
				var__main_scale = "2";
				__main_changetovga();
			}
			// The panel height is read after the VGA step, so any change that step makes to the
			// panel is included.
			var__main_cpanelheight = (__main_pnllocations1.Height).ToString(cul);
			if ((cPPC == "true")) {
				htControls.Remove("__main_font1");
				__main_font1 = new ImageLibEx.NormalFont(((string[])var__main_theme)[15] ?? "",(16),(0));
				htControls.Add("__main_font1",__main_font1);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_font1)) {CEnhancedObject.htShemotAzamim.Add(__main_font1,"__main_font1");} 
			} else {
				htControls.Remove("__main_font1");
				__main_font1 = new ImageLibEx.NormalFont(((string[])var__main_theme)[14] ?? "",(16),(0));
				htControls.Add("__main_font1",__main_font1);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_font1)) {CEnhancedObject.htShemotAzamim.Add(__main_font1,"__main_font1");} 
			}
			htControls.Remove("__main_brush");
			// Theme slot 1 is read as a number, and an empty value becomes "0". The number is
			// parsed as a double, cast to int and passed to Color.FromArgb as one packed ARGB
			// value.
			__main_brush = new ImageLibEx.SolidBrush(Color.FromArgb((int)((((string.IsNullOrEmpty(((string[])var__main_theme)[1]))?("0"):(((string[])var__main_theme)[1])))== ""?0:double.Parse((((string.IsNullOrEmpty(((string[])var__main_theme)[1]))?("0"):(((string[])var__main_theme)[1]))), cul))));
			htControls.Add("__main_brush",__main_brush);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_brush)) {CEnhancedObject.htShemotAzamim.Add(__main_brush,"__main_brush");} 
			__main_drw.Font = __main_font1.Value;
			htControls.Remove("__main_obj");
			__main_obj = new Door.Object(bool.Parse("False".ToLower(cul)));
			htControls.Add("__main_obj",__main_obj);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_obj)) {CEnhancedObject.htShemotAzamim.Add(__main_obj,"__main_obj");} 
			__main_obj.FromControl(CEnhancedObject.GetControlStringOrRef("main","Form1"));
			// Only on a PPC is the form's Activated event hooked, through a Door.Event on the
			// wrapped Form1.
			if (cPPC.ToLower(cul) == "true") {
				htControls.Remove("__main_evtformactivated");
				__main_evtformactivated = new Door.Event(__main_obj.Value,"Activated");
				htControls.Add("__main_evtformactivated",__main_evtformactivated);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_evtformactivated)) {CEnhancedObject.htShemotAzamim.Add(__main_evtformactivated,"__main_evtformactivated");} 
				__main_evtformactivated.NewEvent += new System.EventHandler(CEnhancedObject.MetapelEruim);
			}
			// When ini slot 7 is "1" or "2", the subkey is created before its value is written, so
			// the write has somewhere to go. Slot 8 below does the same for a second key.
			if (LCompareEqual((((string[])var__main_ini)[7] ?? ""),("1")) ||LCompareEqual((((string[])var__main_ini)[7] ?? ""),("2")) ) {
				__main_reg.CreateSubKey("",var__main_sukey);
				__main_reg.SetStringValue(var__main_sukey,"UserWeather",("C|50|Raining"));
			}
			if (LCompareEqual((((string[])var__main_ini)[8] ?? ""),("1")) ||LCompareEqual((((string[])var__main_ini)[8] ?? ""),("2")) ) {
				__main_reg.CreateSubKey("",var__main_lvmkey);
				__main_reg.SetStringValue(var__main_lvmkey,"DisplayString",("C|50|Raining"));
			}
			// An empty date-format setting in ini slot 9 defaults to "mm/dd/yy".
			if (LCompareEqual((((string[])var__main_ini)[9] ?? ""),("")) ) {
				((string[])var__main_ini)[9] = ("mm/dd/yy");
			}
			__main_cbxlocationindex.Items.Clear();
			var__main_st = ("0");
			// The counter is kept as text and parsed on each pass. The bound is inclusive, so
			// locationsnb "3" wires slots 0 to 3, four in all, and adds the items "0" to "3" to
			// the combo box.
			while (((((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul)))) <= (((string.IsNullOrEmpty(var__main_locationsnb))?(0):((double.Parse(var__main_locationsnb, cul)))))))) {
				AddRuntimeEvent((("_" + Dbasic.Other.FixRuntimeControlName(("chbAdd"+var__main_st),"main"))), "click", (("_" + Dbasic.Other.FixRuntimeControlName(("chbAdd_Click"),"main"))));
				AddRuntimeEvent((("_" + Dbasic.Other.FixRuntimeControlName(("chbLocation"+var__main_st),"main"))), "click", (("_" + Dbasic.Other.FixRuntimeControlName(("chbLocation_click"),"main"))));
				AddRuntimeEvent((("_" + Dbasic.Other.FixRuntimeControlName(("rbtnLocation"+var__main_st),"main"))), "click", (("_" + Dbasic.Other.FixRuntimeControlName(("rbtnLocation_Click"),"main"))));
				__main_cbxlocationindex.Items.Add(var__main_st);
				var__main_st = (((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul))))+1).ToString(cul);
			}
			// The form is shown before the timer and window hooks are set up, and before the
			// images and layout are applied.
			__main_form1.show();
			__main_initlanguagesetting();
			__main_timer1.Enabled = (bool.Parse("True".ToLower(cul)));
			// The timer fires every 60000 ms, once a minute, and the countdown starts from ini
			// slot 3.
			__main_timer1.Interval = (60000);
			var__main_timercountdown = (((string[])var__main_ini)[3] ?? "");
			htControls.Remove("__main_flb");
			__main_flb = new FormLib.FormLib((Form)(object)CEnhancedObject.GetControlStringOrRef("main","Form1"),this);
			htControls.Add("__main_flb",__main_flb);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_flb)) {CEnhancedObject.htShemotAzamim.Add(__main_flb,"__main_flb");} 
			__main_flb.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_flb.MinimizeBox = (bool.Parse("True".ToLower(cul)));
			htControls.Remove("__main_flb3");
			__main_flb3 = new FormLib.FormLib((Form)(object)CEnhancedObject.GetControlStringOrRef("main","Form3"),this);
			htControls.Add("__main_flb3",__main_flb3);
			if (!CEnhancedObject.htShemotAzamim.Contains(__main_flb3)) {CEnhancedObject.htShemotAzamim.Add(__main_flb3,"__main_flb3");} 
			__main_flb3.Resize += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_pnllocations1.Top = (0);
			__main_pnllocations1.Left = (0);
			__main_setform3fonts();
			// Path.Combine returns its second argument when that argument is rooted, so the test
			// checks b4pdir + "\\gfx\\add.png". The image is applied only if the file exists.
			if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir,(b4pdir + "\\gfx\\add.png")))).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
				var__main_st = ("0");
				while (((((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul)))) <= (((string.IsNullOrEmpty(var__main_locationsnb))?(0):((double.Parse(var__main_locationsnb, cul)))))))) {
					((CEnhancedImageButton)htControls[("_" + Dbasic.Other.FixRuntimeControlName(("chbAdd"+var__main_st),"main").ToLower(cul))]).MyBitmap = (Other.GetBitmapFromString((this.b4pdir + ("\\gfx\\add.png"))));
					var__main_st = (((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul))))+1).ToString(cul);
				}
			}
			// The same inclusive loop puts the delete image on every chbLocation slot.
			if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir,(b4pdir + "\\gfx\\delete.png")))).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
				var__main_st = ("0");
				while (((((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul)))) <= (((string.IsNullOrEmpty(var__main_locationsnb))?(0):((double.Parse(var__main_locationsnb, cul)))))))) {
					((CEnhancedImageButton)htControls[("_" + Dbasic.Other.FixRuntimeControlName(("chbLocation"+var__main_st),"main").ToLower(cul))]).MyBitmap = (Other.GetBitmapFromString((this.b4pdir + ("\\gfx\\delete.png"))));
					var__main_st = (((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul))))+1).ToString(cul);
				}
			}
			__main_setlayout();
			var__main_currentlocationcode = (((string[])var__main_ini)[1] ?? "");
			var__main_st = ("0");
			// The loop looks for the location whose code matches ini slot 1 and keeps its index as
			// text. If there is no match, var__main_locationi keeps its previous value.
			while (((((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul)))) <= (((string.IsNullOrEmpty(var__main_locationsnb))?(0):((double.Parse(var__main_locationsnb, cul)))))))) {
				if (CompareEqual((((string[])var__main_location)[(int)((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul))))] ?? ""), (var__main_currentlocationcode))) {
					var__main_locationi = var__main_st;
					break;
				}
				var__main_st = (((string.IsNullOrEmpty(var__main_st))?(0):((double.Parse(var__main_st, cul))))+1).ToString(cul);
			}
			__main_loadtheme();
			__main_messageon((("\r\n") + (((string[])var__main_text)[0])));
			// DoEvents lets the message just shown paint before the slower file or network read
			// that follows.
			Application.DoEvents();
			// When ini slot 11 is "0", a cached copy is used if either the location's own cache
			// file or default.cache exists; otherwise, and for any other setting, the RSS is
			// fetched remotely.
			if (LCompareEqual((((string[])var__main_ini)[11] ?? ""),("0")) ) {
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir,(((b4pdir + "\\cache\\" + var__main_currentlocationcode)) + ".cache")))).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
					// The local reader still gets the same forecast address as the remote one,
					// with the location code and the &d&u=f parameters.
					var__main_rss = __main_getlocalrss((("http://weather.yahooapis.com/forecastrss?p=" + var__main_currentlocationcode + "&d&u=f")));
				} else {
					if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir,(this.b4pdir + ("\\cache\\default.cache"))))).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
						var__main_rss = __main_getlocalrss((("http://weather.yahooapis.com/forecastrss?p=" + var__main_currentlocationcode + "&d&u=f")));
					} else {
						var__main_rss = __main_getremoterss((("http://weather.yahooapis.com/forecastrss?p=" + var__main_currentlocationcode + "&d&u=f")));
					}
				}
			} else {
				var__main_rss = __main_getremoterss((("http://weather.yahooapis.com/forecastrss?p=" + var__main_currentlocationcode + "&d&u=f")));
			}
			// Current conditions and the forecast are both parsed from the same RSS text. Only
			// after that do the language update, display and refresh run.
			__main_parseweathercurrent(var__main_rss);
			__main_parseweatherforecast(var__main_rss);
			__main_updatelanguage();
			__main_display();
			__main_form1.Refresh();
			__main_messageoff();
			// The update check runs last, and only when ini slot 12 is exactly "1".
			if (LCompareEqual((((string[])var__main_ini)[12] ?? ""),("1")) ) {
				__main_checkforupdate();
			}
			return "";
		} 
		catch (Exception ex) 
		{ ShowError(ex,"__main_app_start"); return "";}
		}
	 }

}
