/*
 * Applies the current theme to the main window and loads the theme's image lists. It calls
 * __main_loadthemeini first and then reads two shared arrays: var__main_theme, which holds color
 * strings at fixed indices, and var__main_ini, whose first entry names the theme folder. It paints
 * the fixed controls and each runtime location row, and loads the background image. It then reads
 * conditions.txt, plus details.txt and buttons.txt when they exist, into shared image-name arrays
 * and assigns button bitmaps from them. If anything fails after work begins, the method saves its
 * locals, records the exception, and calls itself once, which closes any open list file and
 * returns an empty string.
 */
namespace Dbasic
{
	partial class b4p
	{
		/// <summary>
		/// Returns an empty string on every path. The real results are the changed control colors,
		/// button bitmaps and the filled var__main_weatherconditionimages,
		/// var__main_weatherdetailimages and var__main_buttonimages arrays.
		/// </summary>
		private string __main_loadtheme()
		{
			// Every value this method reads is kept in one of these locals so the catch block can
			// snapshot them all into localVars. The snapshot order at the catch and the restore
			// indices at the start must match position for position (0 through 102). A new local
			// has to be added to both at the same index.
			string httpSettingBack = "", refreshSettingBack = "", imageIndex = "", quitBitmapTheme = "", checkUpdateBack = "", s2u2Fore = "", startupDlFore = "", s2uFore = "", startupDlBack = "", errorLoggingFore = "", s2uBack = "", errorLoggingBack = "", detailsNextLine = "", detailImage = "", httpSettingFore = "", refreshSettingFore = "", locationTextFore = "", s2u2Back = "", locationRadioFore = "", locationTextBack = "", codeFore = "", locationRadioBack = "", locationDescriptionFore = "", themeLabelBack = "", closeButtonBack = "", locationDescriptionBack = "", formBack = "", searchPanelBack = "", codeBack = "", detailsFirstLine = "", buttonsFileTheme = "", themeLabelFore = "", httpLabelBack = "", quitImageCheck = "", italianBack = "", italianFore = "", selectImageCheck = "", saveImageCheck = "", closeBitmapTheme = "", locationSaveBitmapTheme = "", selectCheckTheme = "", germanBack = "", germanFore = "", frenchBack = "", frenchFore = "", englishBack = "", englishFore = "", checkUpdateFore = "", languagePanelBack = "", messageFore = "", celsiusBack = "", aboutFore = "", messageBack = "", autoRefreshFore = "", aboutBack = "", httpLabelFore = "", autoRefreshBack = "", saveImage = "", celsiusFore = "", fahrenheitBack = "", line = "", closeImage = "", locationSaveImage = "", conditionsTheme = "", vbarBack = "", lvm2Back = "", lvm2Fore = "", lvmBack = "", conditionsFirstLine = "", japaneseBack = "", japaneseFore = "", russianBack = "", russianFore = "", portugueseBack = "", portugueseFore = "", spanishBack = "", spanishFore = "", buttonsNextLine = "", backImage = "", locationIndex = "", selectImage = "", errorLoggingBack2 = "", errorLoggingFore2 = "", quitCheckTheme = "", detailsFileTheme = "", conditionsNextLine = "", conditionImage = "", detailsTheme = "", quitImage = "", buttonKey = "", saveCheckTheme = "", buttonsTheme = "", buttonsFirstLine = "", settingsPanelBack = "", locationsPanelBack = "", windMsFore = "", locationsRuleBack = "", windKmhFore = "", windMsBack = "", fahrenheitFore = "", windKmhBack = "", lvmFore = "", quitBitmapImage = "";

			// Stays 0 until the theme work starts. The catch reads it to choose between the
			// save-and-re-enter path and ShowError.
			int step = 0;
			// Counters are held as doubles and turned back into strings with cul, because control
			// names and array slots are built from the string forms.
			double locationCount, locationNumber, nextValue;
			// matched and selector drive the key dispatch for buttons.txt; fileExists gates each
			// optional file and bitmap.
			bool matched, fileExists;
			string selector;
			try
			{
				// A non-zero flag means this call is the re-entry made from the catch block after
				// a failure.
				if (err__main_loadtheme > 0)
				{
					// Restores every local from the snapshot by position, so each value here must
					// sit at the index the catch block stored it under.
					quitBitmapImage = localVars[102]; lvmFore = localVars[101]; windKmhBack = localVars[100]; fahrenheitFore = localVars[99]; windMsBack = localVars[98]; windKmhFore = localVars[97]; locationsRuleBack = localVars[96]; windMsFore = localVars[95]; locationsPanelBack = localVars[94]; settingsPanelBack = localVars[93]; buttonsFirstLine = localVars[92]; buttonsTheme = localVars[91]; saveCheckTheme = localVars[90]; buttonKey = localVars[89]; quitImage = localVars[88]; detailsTheme = localVars[87]; conditionImage = localVars[86]; conditionsNextLine = localVars[85]; detailsFileTheme = localVars[84]; quitCheckTheme = localVars[83]; errorLoggingFore2 = localVars[82]; errorLoggingBack2 = localVars[81]; selectImage = localVars[80]; locationIndex = localVars[79]; backImage = localVars[78]; buttonsNextLine = localVars[77]; spanishFore = localVars[76]; spanishBack = localVars[75]; portugueseFore = localVars[74]; portugueseBack = localVars[73]; russianFore = localVars[72]; russianBack = localVars[71]; japaneseFore = localVars[70]; japaneseBack = localVars[69]; conditionsFirstLine = localVars[68]; lvmBack = localVars[67]; lvm2Fore = localVars[66]; lvm2Back = localVars[65]; vbarBack = localVars[64]; conditionsTheme = localVars[63]; locationSaveImage = localVars[62]; closeImage = localVars[61]; line = localVars[60]; fahrenheitBack = localVars[59]; celsiusFore = localVars[58]; saveImage = localVars[57]; autoRefreshBack = localVars[56]; httpLabelFore = localVars[55]; aboutBack = localVars[54]; autoRefreshFore = localVars[53]; messageBack = localVars[52]; aboutFore = localVars[51]; celsiusBack = localVars[50]; messageFore = localVars[49]; languagePanelBack = localVars[48]; checkUpdateFore = localVars[47]; englishFore = localVars[46]; englishBack = localVars[45]; frenchFore = localVars[44]; frenchBack = localVars[43]; germanFore = localVars[42]; germanBack = localVars[41]; selectCheckTheme = localVars[40]; locationSaveBitmapTheme = localVars[39]; closeBitmapTheme = localVars[38]; saveImageCheck = localVars[37]; selectImageCheck = localVars[36]; italianFore = localVars[35]; italianBack = localVars[34]; quitImageCheck = localVars[33]; httpLabelBack = localVars[32]; themeLabelFore = localVars[31]; buttonsFileTheme = localVars[30]; detailsFirstLine = localVars[29]; codeBack = localVars[28]; searchPanelBack = localVars[27]; formBack = localVars[26]; locationDescriptionBack = localVars[25]; closeButtonBack = localVars[24]; themeLabelBack = localVars[23]; locationDescriptionFore = localVars[22]; locationRadioBack = localVars[21]; codeFore = localVars[20]; locationTextBack = localVars[19]; locationRadioFore = localVars[18]; s2u2Back = localVars[17]; locationTextFore = localVars[16]; refreshSettingFore = localVars[15]; httpSettingFore = localVars[14]; detailImage = localVars[13]; detailsNextLine = localVars[12]; errorLoggingBack = localVars[11]; s2uBack = localVars[10]; errorLoggingFore = localVars[9]; startupDlBack = localVars[8]; s2uFore = localVars[7]; startupDlFore = localVars[6]; s2u2Fore = localVars[5]; checkUpdateBack = localVars[4]; quitBitmapTheme = localVars[3]; imageIndex = localVars[2]; refreshSettingBack = localVars[1]; httpSettingBack = localVars[0];
					// The only step value this method ever sets is 1, so a re-entry always ends
					// here with an empty return. The err flag is cleared first so the next normal
					// call starts fresh, and a list file left open by the failure is closed.
					if (err__main_loadtheme == 1)
					{
						err__main_loadtheme = 0; if (this.htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); this.htStreams.Remove("_main_c1"); } return "";
					}
				}
				// From here on, any exception is handled by saving state and re-entering rather
				// than by ShowError.
				step = 1;
				// Runs before any read of var__main_theme or var__main_ini, because every color
				// and path below comes from those arrays.
				__main_loadthemeini();
				((System.Windows.Forms.Control)__main_form3).BackColor = System.Drawing.Color.FromArgb((int)((formBack = ((string[])var__main_theme)[0]) == null ? 0 : double.Parse(formBack == "" ? "0" : formBack, cul)));
				// Each color is read into its own local, with null mapped to 0 and "" to "0". It
				// is parsed as a double with cul, truncated to int and passed to Color.FromArgb as
				// a packed ARGB value. For example, "-16777216" is 0xFF000000, opaque black, while
				// "16711680" is 0x00FF0000, red with zero alpha. A non-numeric entry makes
				// double.Parse throw. Indices used: 0 form, 8 close button, 2/3 label back/fore, 4
				// rule, 5 bar, 7 panels and language buttons, 9 radio buttons, 10 later
				// checkboxes, 11 text boxes.
				__main_frm3btnclose.BackColor = System.Drawing.Color.FromArgb((int)((closeButtonBack = ((string[])var__main_theme)[8]) == null ? 0 : double.Parse(closeButtonBack == "" ? "0" : closeButtonBack, cul)));
				((System.Windows.Forms.Control)__main_lbllocationdescription).BackColor = System.Drawing.Color.FromArgb((int)((locationDescriptionBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(locationDescriptionBack == "" ? "0" : locationDescriptionBack, cul)));
				((System.Windows.Forms.Control)__main_lbllocationdescription).ForeColor = System.Drawing.Color.FromArgb((int)((locationDescriptionFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(locationDescriptionFore == "" ? "0" : locationDescriptionFore, cul)));
				((System.Windows.Forms.Control)__main_lbltheme).BackColor = System.Drawing.Color.FromArgb((int)((themeLabelBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(themeLabelBack == "" ? "0" : themeLabelBack, cul)));
				((System.Windows.Forms.Control)__main_lbltheme).ForeColor = System.Drawing.Color.FromArgb((int)((themeLabelFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(themeLabelFore == "" ? "0" : themeLabelFore, cul)));
				((System.Windows.Forms.Control)__main_lblhttp).BackColor = System.Drawing.Color.FromArgb((int)((httpLabelBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(httpLabelBack == "" ? "0" : httpLabelBack, cul)));
				((System.Windows.Forms.Control)__main_lblhttp).ForeColor = System.Drawing.Color.FromArgb((int)((httpLabelFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(httpLabelFore == "" ? "0" : httpLabelFore, cul)));
				((System.Windows.Forms.Control)__main_lblautorefresh).BackColor = System.Drawing.Color.FromArgb((int)((autoRefreshBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(autoRefreshBack == "" ? "0" : autoRefreshBack, cul)));
				((System.Windows.Forms.Control)__main_lblautorefresh).ForeColor = System.Drawing.Color.FromArgb((int)((autoRefreshFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(autoRefreshFore == "" ? "0" : autoRefreshFore, cul)));
				((System.Windows.Forms.Control)__main_lblabout).BackColor = System.Drawing.Color.FromArgb((int)((aboutBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(aboutBack == "" ? "0" : aboutBack, cul)));
				((System.Windows.Forms.Control)__main_lblabout).ForeColor = System.Drawing.Color.FromArgb((int)((aboutFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(aboutFore == "" ? "0" : aboutFore, cul)));
				((System.Windows.Forms.Control)__main_lblmessage).BackColor = System.Drawing.Color.FromArgb((int)((messageBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(messageBack == "" ? "0" : messageBack, cul)));
				((System.Windows.Forms.Control)__main_lblmessage).ForeColor = System.Drawing.Color.FromArgb((int)((messageFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(messageFore == "" ? "0" : messageFore, cul)));
				((System.Windows.Forms.Control)__main_rbtncelcius).BackColor = System.Drawing.Color.FromArgb((int)((celsiusBack = ((string[])var__main_theme)[9]) == null ? 0 : double.Parse(celsiusBack == "" ? "0" : celsiusBack, cul)));
				((System.Windows.Forms.Control)__main_rbtncelcius).ForeColor = System.Drawing.Color.FromArgb((int)((celsiusFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(celsiusFore == "" ? "0" : celsiusFore, cul)));
				((System.Windows.Forms.Control)__main_rbtnfarenheit).BackColor = System.Drawing.Color.FromArgb((int)((fahrenheitBack = ((string[])var__main_theme)[9]) == null ? 0 : double.Parse(fahrenheitBack == "" ? "0" : fahrenheitBack, cul)));
				((System.Windows.Forms.Control)__main_rbtnfarenheit).ForeColor = System.Drawing.Color.FromArgb((int)((fahrenheitFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(fahrenheitFore == "" ? "0" : fahrenheitFore, cul)));
				((System.Windows.Forms.Control)__main_rbtnwindspeedkmh).BackColor = System.Drawing.Color.FromArgb((int)((windKmhBack = ((string[])var__main_theme)[9]) == null ? 0 : double.Parse(windKmhBack == "" ? "0" : windKmhBack, cul)));
				((System.Windows.Forms.Control)__main_rbtnwindspeedkmh).ForeColor = System.Drawing.Color.FromArgb((int)((windKmhFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(windKmhFore == "" ? "0" : windKmhFore, cul)));
				((System.Windows.Forms.Control)__main_rbtnwindspeedms).BackColor = System.Drawing.Color.FromArgb((int)((windMsBack = ((string[])var__main_theme)[9]) == null ? 0 : double.Parse(windMsBack == "" ? "0" : windMsBack, cul)));
				((System.Windows.Forms.Control)__main_rbtnwindspeedms).ForeColor = System.Drawing.Color.FromArgb((int)((windMsFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(windMsFore == "" ? "0" : windMsFore, cul)));
				((System.Windows.Forms.Control)__main_hrlocations).BackColor = System.Drawing.Color.FromArgb((int)((locationsRuleBack = ((string[])var__main_theme)[4]) == null ? 0 : double.Parse(locationsRuleBack == "" ? "0" : locationsRuleBack, cul)));
				((System.Windows.Forms.Control)__main_pnlsettings).BackColor = System.Drawing.Color.FromArgb((int)((settingsPanelBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(settingsPanelBack == "" ? "0" : settingsPanelBack, cul)));
				((System.Windows.Forms.Control)__main_pnllocations1).BackColor = System.Drawing.Color.FromArgb((int)((locationsPanelBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(locationsPanelBack == "" ? "0" : locationsPanelBack, cul)));
				((System.Windows.Forms.Control)__main_txthttpsetting).BackColor = System.Drawing.Color.FromArgb((int)((httpSettingBack = ((string[])var__main_theme)[11]) == null ? 0 : double.Parse(httpSettingBack == "" ? "0" : httpSettingBack, cul)));
				((System.Windows.Forms.Control)__main_txtrefreshsetting).BackColor = System.Drawing.Color.FromArgb((int)((refreshSettingBack = ((string[])var__main_theme)[11]) == null ? 0 : double.Parse(refreshSettingBack == "" ? "0" : refreshSettingBack, cul)));
				// The row index is kept as a string because it becomes part of each runtime
				// control's name.
				locationIndex = "0";
				// An empty location count is treated as 0.
				locationCount = var__main_locationsnb == "" ? 0 : double.Parse(var__main_locationsnb, cul);
				locationNumber = double.Parse(locationIndex, cul);
				// The bound is inclusive, so a count of 3 styles rows 0, 1, 2 and 3, and an empty
				// count still styles row 0. Every row in that range must have its rbtnLocation and
				// txtLocation controls stored in htControls under "_" plus the fixed name in lower
				// case.
				while (locationNumber <= locationCount)
				{
					((System.Windows.Forms.Control)(Dbasic.EnhancedControls.CEnhancedRadioBtn)htControls["_" + Dbasic.Other.FixRuntimeControlName("rbtnLocation" + locationIndex, "main").ToLower(cul)]).BackColor = System.Drawing.Color.FromArgb((int)((locationRadioBack = ((string[])var__main_theme)[9]) == null ? 0 : double.Parse(locationRadioBack == "" ? "0" : locationRadioBack, cul)));
					((System.Windows.Forms.Control)(Dbasic.EnhancedControls.CEnhancedRadioBtn)htControls["_" + Dbasic.Other.FixRuntimeControlName("rbtnLocation" + locationIndex, "main").ToLower(cul)]).ForeColor = System.Drawing.Color.FromArgb((int)((locationRadioFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(locationRadioFore == "" ? "0" : locationRadioFore, cul)));
					((System.Windows.Forms.Control)(Dbasic.EnhancedControls.CEnhancedTextBox)htControls["_" + Dbasic.Other.FixRuntimeControlName("txtLocation" + locationIndex, "main").ToLower(cul)]).BackColor = System.Drawing.Color.FromArgb((int)((locationTextBack = ((string[])var__main_theme)[11]) == null ? 0 : double.Parse(locationTextBack == "" ? "0" : locationTextBack, cul)));
					((System.Windows.Forms.Control)(Dbasic.EnhancedControls.CEnhancedTextBox)htControls["_" + Dbasic.Other.FixRuntimeControlName("txtLocation" + locationIndex, "main").ToLower(cul)]).ForeColor = System.Drawing.Color.FromArgb((int)((locationTextFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(locationTextFore == "" ? "0" : locationTextFore, cul)));
					// Advances the numeric counter and keeps the same value in nextValue for the
					// string conversion below.
					nextValue = locationNumber = locationNumber + 1;
					// A whole number such as 2 formats as "2", giving names like "rbtnLocation2"
					// on the next pass.
					locationIndex = nextValue.ToString(cul);
				}
				((System.Windows.Forms.Control)__main_txthttpsetting).ForeColor = System.Drawing.Color.FromArgb((int)((httpSettingFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(httpSettingFore == "" ? "0" : httpSettingFore, cul)));
				((System.Windows.Forms.Control)__main_txtrefreshsetting).ForeColor = System.Drawing.Color.FromArgb((int)((refreshSettingFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(refreshSettingFore == "" ? "0" : refreshSettingFore, cul)));
				((System.Windows.Forms.Control)__main_pnlsearchlocations).BackColor = System.Drawing.Color.FromArgb((int)((searchPanelBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(searchPanelBack == "" ? "0" : searchPanelBack, cul)));
				((System.Windows.Forms.Control)__main_lblcode).BackColor = System.Drawing.Color.FromArgb((int)((codeBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(codeBack == "" ? "0" : codeBack, cul)));
				((System.Windows.Forms.Control)__main_lblcode).ForeColor = System.Drawing.Color.FromArgb((int)((codeFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(codeFore == "" ? "0" : codeFore, cul)));
				((System.Windows.Forms.Control)__main_chberrorlogging).BackColor = System.Drawing.Color.FromArgb((int)((errorLoggingBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(errorLoggingBack == "" ? "0" : errorLoggingBack, cul)));
				((System.Windows.Forms.Control)__main_chberrorlogging).ForeColor = System.Drawing.Color.FromArgb((int)((errorLoggingFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(errorLoggingFore == "" ? "0" : errorLoggingFore, cul)));
				((System.Windows.Forms.Control)__main_chbs2u).BackColor = System.Drawing.Color.FromArgb((int)((s2uBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(s2uBack == "" ? "0" : s2uBack, cul)));
				((System.Windows.Forms.Control)__main_chbs2u).ForeColor = System.Drawing.Color.FromArgb((int)((s2uFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(s2uFore == "" ? "0" : s2uFore, cul)));
				((System.Windows.Forms.Control)__main_chbs2u2).BackColor = System.Drawing.Color.FromArgb((int)((s2u2Back = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(s2u2Back == "" ? "0" : s2u2Back, cul)));
				((System.Windows.Forms.Control)__main_chbs2u2).ForeColor = System.Drawing.Color.FromArgb((int)((s2u2Fore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(s2u2Fore == "" ? "0" : s2u2Fore, cul)));
				((System.Windows.Forms.Control)__main_cbxstartupdl).ForeColor = System.Drawing.Color.FromArgb((int)((startupDlFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(startupDlFore == "" ? "0" : startupDlFore, cul)));
				((System.Windows.Forms.Control)__main_cbxstartupdl).BackColor = System.Drawing.Color.FromArgb((int)((startupDlBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(startupDlBack == "" ? "0" : startupDlBack, cul)));
				((System.Windows.Forms.Control)__main_cbxcheck4update).BackColor = System.Drawing.Color.FromArgb((int)((checkUpdateBack = ((string[])var__main_theme)[2]) == null ? 0 : double.Parse(checkUpdateBack == "" ? "0" : checkUpdateBack, cul)));
				((System.Windows.Forms.Control)__main_cbxcheck4update).ForeColor = System.Drawing.Color.FromArgb((int)((checkUpdateFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(checkUpdateFore == "" ? "0" : checkUpdateFore, cul)));
				((System.Windows.Forms.Control)__main_pnllanguage).BackColor = System.Drawing.Color.FromArgb((int)((languagePanelBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(languagePanelBack == "" ? "0" : languagePanelBack, cul)));
				((System.Windows.Forms.Control)__main_rbtenglish).BackColor = System.Drawing.Color.FromArgb((int)((englishBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(englishBack == "" ? "0" : englishBack, cul)));
				((System.Windows.Forms.Control)__main_rbtenglish).ForeColor = System.Drawing.Color.FromArgb((int)((englishFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(englishFore == "" ? "0" : englishFore, cul)));
				((System.Windows.Forms.Control)__main_rbtfrench).BackColor = System.Drawing.Color.FromArgb((int)((frenchBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(frenchBack == "" ? "0" : frenchBack, cul)));
				((System.Windows.Forms.Control)__main_rbtfrench).ForeColor = System.Drawing.Color.FromArgb((int)((frenchFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(frenchFore == "" ? "0" : frenchFore, cul)));
				((System.Windows.Forms.Control)__main_rbtgerman).BackColor = System.Drawing.Color.FromArgb((int)((germanBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(germanBack == "" ? "0" : germanBack, cul)));
				((System.Windows.Forms.Control)__main_rbtgerman).ForeColor = System.Drawing.Color.FromArgb((int)((germanFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(germanFore == "" ? "0" : germanFore, cul)));
				((System.Windows.Forms.Control)__main_rbtitalian).BackColor = System.Drawing.Color.FromArgb((int)((italianBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(italianBack == "" ? "0" : italianBack, cul)));
				((System.Windows.Forms.Control)__main_rbtitalian).ForeColor = System.Drawing.Color.FromArgb((int)((italianFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(italianFore == "" ? "0" : italianFore, cul)));
				((System.Windows.Forms.Control)__main_rbtspanish).BackColor = System.Drawing.Color.FromArgb((int)((spanishBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(spanishBack == "" ? "0" : spanishBack, cul)));
				((System.Windows.Forms.Control)__main_rbtspanish).ForeColor = System.Drawing.Color.FromArgb((int)((spanishFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(spanishFore == "" ? "0" : spanishFore, cul)));
				((System.Windows.Forms.Control)__main_rbtportuguese).BackColor = System.Drawing.Color.FromArgb((int)((portugueseBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(portugueseBack == "" ? "0" : portugueseBack, cul)));
				((System.Windows.Forms.Control)__main_rbtportuguese).ForeColor = System.Drawing.Color.FromArgb((int)((portugueseFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(portugueseFore == "" ? "0" : portugueseFore, cul)));
				((System.Windows.Forms.Control)__main_rbtrussian).BackColor = System.Drawing.Color.FromArgb((int)((russianBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(russianBack == "" ? "0" : russianBack, cul)));
				((System.Windows.Forms.Control)__main_rbtrussian).ForeColor = System.Drawing.Color.FromArgb((int)((russianFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(russianFore == "" ? "0" : russianFore, cul)));
				((System.Windows.Forms.Control)__main_rbtjapanese).BackColor = System.Drawing.Color.FromArgb((int)((japaneseBack = ((string[])var__main_theme)[7]) == null ? 0 : double.Parse(japaneseBack == "" ? "0" : japaneseBack, cul)));
				((System.Windows.Forms.Control)__main_rbtjapanese).ForeColor = System.Drawing.Color.FromArgb((int)((japaneseFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(japaneseFore == "" ? "0" : japaneseFore, cul)));
				((System.Windows.Forms.Control)__main_chberrorlogging).BackColor = System.Drawing.Color.FromArgb((int)((errorLoggingBack2 = ((string[])var__main_theme)[10]) == null ? 0 : double.Parse(errorLoggingBack2 == "" ? "0" : errorLoggingBack2, cul)));
				((System.Windows.Forms.Control)__main_chberrorlogging).ForeColor = System.Drawing.Color.FromArgb((int)((errorLoggingFore2 = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(errorLoggingFore2 == "" ? "0" : errorLoggingFore2, cul)));
				((System.Windows.Forms.Control)__main_chblvm).BackColor = System.Drawing.Color.FromArgb((int)((lvmBack = ((string[])var__main_theme)[10]) == null ? 0 : double.Parse(lvmBack == "" ? "0" : lvmBack, cul)));
				((System.Windows.Forms.Control)__main_chblvm).ForeColor = System.Drawing.Color.FromArgb((int)((lvmFore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(lvmFore == "" ? "0" : lvmFore, cul)));
				((System.Windows.Forms.Control)__main_chblvm2).BackColor = System.Drawing.Color.FromArgb((int)((lvm2Back = ((string[])var__main_theme)[10]) == null ? 0 : double.Parse(lvm2Back == "" ? "0" : lvm2Back, cul)));
				((System.Windows.Forms.Control)__main_chblvm2).ForeColor = System.Drawing.Color.FromArgb((int)((lvm2Fore = ((string[])var__main_theme)[3]) == null ? 0 : double.Parse(lvm2Fore == "" ? "0" : lvm2Fore, cul)));
				((System.Windows.Forms.Control)__main_vbar3).BackColor = System.Drawing.Color.FromArgb((int)((vbarBack = ((string[])var__main_theme)[5]) == null ? 0 : double.Parse(vbarBack == "" ? "0" : vbarBack, cul)));
				// By this point chberrorlogging carries the back color from index 10, because its
				// second assignment replaced the index 2 value set earlier. The background image
				// is loaded after all colors and before the image lists.
				__main_loadbackgroundimage();
				// Row counter for var__main_weatherconditionimages, which starts at slot 0.
				imageIndex = "0";
				// Unlike details.txt and buttons.txt, this file is opened without an existence
				// check, so if opening fails the catch path ends the call. The second argument
				// already begins with b4pdir, so when b4pdir is rooted Path.Combine returns that
				// argument unchanged.
				this.htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((conditionsTheme = ((string[])var__main_ini)[0]) == null ? "" : conditionsTheme) + "\\conditions.txt"), System.Text.Encoding.ASCII));
				// ReadLine returns null at end of file.
				conditionsFirstLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
				// The null is turned into the "@eof@" sentinel so the loop test below works on a
				// string.
				line = conditionsFirstLine == null ? "@eof@" : conditionsFirstLine;
				// Runs once per line until the sentinel is seen; an empty file leaves the array
				// untouched.
				while (!(LCompareEqual(line, "@eof@")))
				{
					// Each line is split on '|' and its third field is the image name. For
					// example, "a|b|sun.png" stores "sun.png" in the current slot. A line with
					// fewer than three fields, or more lines than the array has slots, throws and
					// goes to the catch path.
					var__main_arrimages = line.Split("|".ToCharArray());
					((string[])var__main_weatherconditionimages)[(int)(imageIndex == "" ? 0 : double.Parse(imageIndex, cul))] = (conditionImage = ((string[])var__main_arrimages)[2]) == null ? "" : conditionImage;
					// Increments the slot through the string form; an empty index counts as 0.
					nextValue = (imageIndex == "" ? 0 : double.Parse(imageIndex, cul)) + 1;
					imageIndex = nextValue.ToString(cul);
					// Reads ahead for the next test; null again becomes the sentinel.
					conditionsNextLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
					line = conditionsNextLine == null ? "@eof@" : conditionsNextLine;
				}
				// The key is only present if the file was opened above, so this guards the close.
				if (this.htStreams.Contains("_main_c1"))
				{
					((IStream)htStreams["_main_c1"]).Close();
					// Frees the "_main_c1" key so the next file can be added under the same name.
					this.htStreams.Remove("_main_c1");
					// Forces a collection after each list file is released.
					System.GC.Collect();
				}
				// details.txt is optional; this checks the same folder-based path that is opened
				// below.
				fileExists = System.IO.File.Exists(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((detailsFileTheme = ((string[])var__main_ini)[0]) == null ? "" : detailsFileTheme) + "\\details.txt"));
				// bool.ToString gives "True", which lowercases to "true", so this is just the
				// existence test. A missing file leaves var__main_weatherdetailimages as it was.
				if (fileExists.ToString(cul).ToLower(cul) == "true")
				{
					// Detail slots are counted from 0 independently of the conditions list.
					imageIndex = "0";
					// Reuses the "_main_c1" key, which the removal after the conditions file left
					// free.
					this.htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((detailsTheme = ((string[])var__main_ini)[0]) == null ? "" : detailsTheme) + "\\details.txt"), System.Text.Encoding.ASCII));
					detailsFirstLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
					line = detailsFirstLine == null ? "@eof@" : detailsFirstLine;
					while (!(LCompareEqual(line, "@eof@")))
					{
						// Uses the same '|' layout as conditions.txt: the third field is stored,
						// and a short line throws.
						var__main_arrimages = line.Split("|".ToCharArray());
						((string[])var__main_weatherdetailimages)[(int)(imageIndex == "" ? 0 : double.Parse(imageIndex, cul))] = (detailImage = ((string[])var__main_arrimages)[2]) == null ? "" : detailImage;
						// The next slot is computed from the string index, as in the conditions
						// loop.
						nextValue = (imageIndex == "" ? 0 : double.Parse(imageIndex, cul)) + 1;
						imageIndex = nextValue.ToString(cul);
						// At end of file the null becomes the sentinel and ends the loop.
						detailsNextLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
						line = detailsNextLine == null ? "@eof@" : detailsNextLine;
					}
					// Closes and unregisters the details reader so the key is free for
					// buttons.txt.
					if (this.htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						this.htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
				}
				// buttons.txt is optional; without it var__main_buttonimages keeps whatever it
				// held before this call.
				fileExists = System.IO.File.Exists(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((buttonsFileTheme = ((string[])var__main_ini)[0]) == null ? "" : buttonsFileTheme) + "\\buttons.txt"));
				if (fileExists.ToString(cul).ToLower(cul) == "true")
				{
					// Resets imageIndex only for consistency; the buttons loop places values by
					// key, not by row.
					imageIndex = "0";
					// Opens the buttons list under the same stream key, now free again.
					this.htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((buttonsTheme = ((string[])var__main_ini)[0]) == null ? "" : buttonsTheme) + "\\buttons.txt"), System.Text.Encoding.ASCII));
					buttonsFirstLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
					line = buttonsFirstLine == null ? "@eof@" : buttonsFirstLine;
					// Same sentinel loop as the other lists.
					while (!(LCompareEqual(line, "@eof@")))
					{
						// Lines are key=value pairs. "quit=exit.png" gives "quit" and "exit.png".
						// A value containing a second '=' keeps only the part before it, and a
						// known key with no '=' throws on the missing value.
						var__main_arrimages = line.Split("=".ToCharArray());
						// Reset for each line so one line's match does not carry into the next.
						matched = false;
						// A null key becomes "" for the exact string comparisons below.
						selector = (buttonKey = ((string[])var__main_arrimages)[0]) == null ? "" : buttonKey;
						// Emulates a select-case statement, with matched telling whether any
						// branch took the line.
						while (true)
						{
							// Matching is exact and case-sensitive. quit, save, select and back
							// fill slots 0 to 3, other keys are ignored, and a repeated key
							// overwrites the earlier value.
							if (selector == "quit")
							{
								((string[])var__main_buttonimages)[0] = (quitImage = ((string[])var__main_arrimages)[1]) == null ? "" : quitImage; matched = true;
							}
							else if (selector == "save")
							{
								((string[])var__main_buttonimages)[1] = (saveImage = ((string[])var__main_arrimages)[1]) == null ? "" : saveImage; matched = true;
							}
							else if (selector == "select")
							{
								((string[])var__main_buttonimages)[2] = (selectImage = ((string[])var__main_arrimages)[1]) == null ? "" : selectImage; matched = true;
							}
							else if (selector == "back")
							{
								((string[])var__main_buttonimages)[3] = (backImage = ((string[])var__main_arrimages)[1]) == null ? "" : backImage; matched = true;
							}
							// Exits after the first pass unless the key was empty and unmatched.
							// In that case selector becomes "0", the second pass matches nothing
							// and exits, so the loop runs at most twice and stores nothing.
							if (matched || !(selector == "")) break; selector = "0";
						}
						// Reads the next pair; null becomes the sentinel below.
						buttonsNextLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
						line = buttonsNextLine == null ? "@eof@" : buttonsNextLine;
					}
					// Releases the buttons reader; no list file stays open past this point.
					if (this.htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						// Leaves htStreams without "_main_c1", the state the next call expects
						// before its first Add.
						this.htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
				}
				// A null slot becomes "", so the path names the buttons folder itself. File.Exists
				// returns false for a folder, so no bitmap is set in that case.
				fileExists = System.IO.File.Exists(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((quitCheckTheme = ((string[])var__main_ini)[0]) == null ? "" : quitCheckTheme) + "\\buttons\\" + ((quitImageCheck = ((string[])var__main_buttonimages)[0]) == null ? "" : quitImageCheck)));
				// The quit button gets its bitmap only when the file exists; otherwise its current
				// bitmap is kept.
				if (fileExists.ToString(cul).ToLower(cul) == "true") { __main_btnquit.MyBitmap = this.Other.GetBitmapFromString(this.b4pdir + "\\themes\\" + ((quitBitmapTheme = ((string[])var__main_ini)[0]) == null ? "" : quitBitmapTheme) + "\\buttons\\" + ((quitBitmapImage = ((string[])var__main_buttonimages)[0]) == null ? "" : quitBitmapImage)); }
				fileExists = System.IO.File.Exists(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((saveCheckTheme = ((string[])var__main_ini)[0]) == null ? "" : saveCheckTheme) + "\\buttons\\" + ((saveImageCheck = ((string[])var__main_buttonimages)[1]) == null ? "" : saveImageCheck)));
				// Only the slot 2 (select) image's existence decides the next line. Slots 1 and 3
				// are not assigned to any button here.
				fileExists = System.IO.File.Exists(System.IO.Path.Combine(this.b4pdir, this.b4pdir + "\\themes\\" + ((selectCheckTheme = ((string[])var__main_ini)[0]) == null ? "" : selectCheckTheme) + "\\buttons\\" + ((selectImageCheck = ((string[])var__main_buttonimages)[2]) == null ? "" : selectImageCheck)));
				// Both the close button and the location-save button take the slot 2 image, each
				// loaded from a path built by plain concatenation.
				if (fileExists.ToString(cul).ToLower(cul) == "true") { __main_frm3btnclose.MyBitmap = this.Other.GetBitmapFromString(this.b4pdir + "\\themes\\" + ((closeBitmapTheme = ((string[])var__main_ini)[0]) == null ? "" : closeBitmapTheme) + "\\buttons\\" + ((closeImage = ((string[])var__main_buttonimages)[2]) == null ? "" : closeImage)); __main_btnlocationsave.MyBitmap = this.Other.GetBitmapFromString(this.b4pdir + "\\themes\\" + ((locationSaveBitmapTheme = ((string[])var__main_ini)[0]) == null ? "" : locationSaveBitmapTheme) + "\\buttons\\" + ((locationSaveImage = ((string[])var__main_buttonimages)[2]) == null ? "" : locationSaveImage)); }

				{
					// Success path; the caller gets an empty string, as on every other path.
					return "";
				}

			}
			catch (System.Exception ex)
			{
				// Only failures before step is set, which means while restoring locals, reach
				// ShowError.
				if (step > 0)
				{
					// Keeps the exception for code outside this method; it is not shown to the
					// user on this path.
					lastError = ex;
					// Stores 1, the only step value set, which the re-entry checks to clean up and
					// return.
					err__main_loadtheme = step;
					// Snapshot order must mirror the restore indices at the start of the method.
					localVars = new string[] { httpSettingBack, refreshSettingBack, imageIndex, quitBitmapTheme, checkUpdateBack, s2u2Fore, startupDlFore, s2uFore, startupDlBack, errorLoggingFore, s2uBack, errorLoggingBack, detailsNextLine, detailImage, httpSettingFore, refreshSettingFore, locationTextFore, s2u2Back, locationRadioFore, locationTextBack, codeFore, locationRadioBack, locationDescriptionFore, themeLabelBack, closeButtonBack, locationDescriptionBack, formBack, searchPanelBack, codeBack, detailsFirstLine, buttonsFileTheme, themeLabelFore, httpLabelBack, quitImageCheck, italianBack, italianFore, selectImageCheck, saveImageCheck, closeBitmapTheme, locationSaveBitmapTheme, selectCheckTheme, germanBack, germanFore, frenchBack, frenchFore, englishBack, englishFore, checkUpdateFore, languagePanelBack, messageFore, celsiusBack, aboutFore, messageBack, autoRefreshFore, aboutBack, httpLabelFore, autoRefreshBack, saveImage, celsiusFore, fahrenheitBack, line, closeImage, locationSaveImage, conditionsTheme, vbarBack, lvm2Back, lvm2Fore, lvmBack, conditionsFirstLine, japaneseBack, japaneseFore, russianBack, russianFore, portugueseBack, portugueseFore, spanishBack, spanishFore, buttonsNextLine, backImage, locationIndex, selectImage, errorLoggingBack2, errorLoggingFore2, quitCheckTheme, detailsFileTheme, conditionsNextLine, conditionImage, detailsTheme, quitImage, buttonKey, saveCheckTheme, buttonsTheme, buttonsFirstLine, settingsPanelBack, locationsPanelBack, windMsFore, locationsRuleBack, windKmhFore, windMsBack, fahrenheitFore, windKmhBack, lvmFore, quitBitmapImage };
					// The re-entry restores the locals, closes "_main_c1" if a list file was open,
					// clears the flag and returns "".
					return __main_loadtheme();
				}
				else
				{
					// Reports the error directly, because no theme work had started and nothing
					// needs closing.
					ShowError(ex, "__main_loadtheme"); return "";
				}

			}

		}
	}
}
