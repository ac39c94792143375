/*
 * Settings-screen handlers for the main form, which turn control state into the shared string
 * array var__main_ini and load theme and language resources from under b4pdir. The location list
 * is parsed out of fetched page text. Weather-condition texts and the background image come from
 * files picked by language, theme and screen orientation. A timer handler counts down to a weather
 * refresh. Every method returns an empty string and routes its exceptions to ShowError, except the
 * two that record the error in lastError and re-enter themselves once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic
{
    /// <summary>
    /// Main class that handles the Main form.
    /// </summary>
    public partial class b4p
    {

        /// <summary>
        /// Parses the list of region links between a fixed heading and the next "&lt;/div&gt;" into
        /// two parallel lists: __main_al1 gets each link's code and __main_cbxcontinent gets its
        /// display name, so the same index in both refers to one link. Positions are kept as
        /// culture-formatted strings and parsed back with cul at each use, with "" read as 0. An
        /// empty input only shows a message and leaves both lists unchanged.
        /// </summary>
        private string __main_browselocations(string var__main_rss)
		{
        string segmentLength = "";
        string endPos = "";
        string locationCode = "";
        string startPos = "";
        string tagPos = "";
        string nameLength = "";
        string nextPos = "";
        string result;
        
        
         try{
         if (this.LCompareEqual(var__main_rss,"") )
        {
        MessageBox.Show( "Not able to retrieve locations from Yahoo" , "" , MessageBoxButtons.OK , MessageBoxIcon.Question , MessageBoxDefaultButton.Button1 );
        }
        else
        {
        // Both lists are cleared together so their indices stay aligned.
        this.__main_al1.Clear();
        this.__main_cbxcontinent.Items.Clear();
        startPos = var__main_rss.IndexOf( "Browse for U.S. and International Forecasts" , 0).ToString(cul);
        endPos = var__main_rss.IndexOf( "</div>" , (int) ((startPos == "") ? 0d : double.Parse( startPos , cul ))).ToString(cul);
        do
        {
        // Each pass starts at the current "href=" and looks for the next one at least 7 characters
        // further on. The text taken runs from 7 characters past this "href=" for as many
        // characters as lie between the two matches.
        startPos = var__main_rss.IndexOf( "href=" , (int) ((startPos == "") ? 0d : double.Parse( startPos , cul ))).ToString(cul);
        nextPos = var__main_rss.IndexOf( "href=" , (int) (((startPos == "") ? 0d : double.Parse( startPos , cul )) + 7d)).ToString(cul);
        segmentLength = (((nextPos == "") ? 0d : double.Parse( nextPos , cul )) - ((startPos == "") ? 0d : double.Parse( startPos , cul ))).ToString(cul);
        var__main_txt = this.Other.SubString(var__main_rss,(int) (((startPos == "") ? 0d : double.Parse( startPos , cul )) + 7d),(int) ((segmentLength == "") ? 0d : double.Parse( segmentLength , cul )));
        // tagPos is one before the first ">" found from index 1. For example, with ">" at 4,
        // tagPos is 3, so the code is cut from index 0 with length 3 and the name starts at 5.
        // With "<" at 9, nameLength is 9 - 3 - 2 = 4.
        tagPos = (var__main_txt.IndexOf( ">" , 1) - 1d).ToString(cul);
        locationCode = this.Other.SubString(var__main_txt,0,(int) ((tagPos == "") ? 0d : double.Parse( tagPos , cul )));
        this.__main_al1.Add(locationCode);
        nameLength = (var__main_txt.IndexOf( "<" , (int) ((tagPos == "") ? 0d : double.Parse( tagPos , cul ))) - ((tagPos == "") ? 0d : double.Parse( tagPos , cul )) - 2d).ToString(cul);
        this.__main_cbxcontinent.Items.Add(this.Other.SubString(var__main_txt,(int) (((tagPos == "") ? 0d : double.Parse( tagPos , cul )) + 2d),(int) ((nameLength == "") ? 0d : double.Parse( nameLength , cul ))));
        // Steps back 7 so that the next pass's "href=" search from startPos lands on nextPos
        // itself.
        startPos = (((nextPos == "") ? 0d : double.Parse( nextPos , cul )) - 7d).ToString(cul);
        }
        while( ((nextPos == "") ? 0d : double.Parse( nextPos , cul )) <= ((endPos == "") ? 0d : double.Parse( endPos , cul )) );
        // The do-while adds at least one item before this runs, so index 0 exists.
        this.__main_cbxcontinent.SelectedIndex = 0;
        }
        
        
        result = "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_browselocations");
              result = "";
        }
        return result;
        
        }

        /// <summary>
        /// Showing the third form first pushes the current control state into the settings through
        /// __main_updatesettings.
        /// </summary>
        private string __main_form3_show()
		{
        
        
         try{
         this.__main_updatesettings();
        return "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_form3_show");
              return "";
        }
        
        }

        /// <summary>
        /// Appends one line to errorlog.txt under b4pdir, only when setting slot 6 is "1". A null
        /// slot counts as "".
        /// </summary>
        private string __main_writeerrorlog(string var__main_x, string var__main_xerr)
		{
        string logSetting = "";
        string result;
        
        
         try{
         logSetting = ((string[])this.var__main_ini)[6];
        if (this.LCompareEqual(logSetting    ==   null               ? ""                 : logSetting,"1") )
        {
        // The stream is registered under "_main_c1", the same key that __main_loadweathercondtexts
        // uses. Hashtable.Add throws if the key is already present, so the two must not overlap.
        // The true argument opens the file for appending.
        this.htStreams.Add("_main_c1",new CStreamWriter(System.IO.Path.Combine( this.b4pdir, (this.b4pdir + "\\errorlog.txt") ),true,System.Text.Encoding.ASCII));
        ((System.IO.StreamWriter) this.htStreams[(object) "_main_c1"]).WriteLine(("\r\n[" + new System.DateTime((long) System.DateTime.Now.Ticks).ToString(dateFormat,cul) + "] -- sub: " + var__main_x + " " + var__main_xerr));
        // Closing and removing the entry at once frees the "_main_c1" key for the next user.
        if (this.htStreams.Contains("_main_c1") )
        {
        ((IStream) this.htStreams[(object) "_main_c1"]).Close();
        this.htStreams.Remove("_main_c1");
        System.GC.Collect();
        }
        }
        
        result = "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_writeerrorlog");
              result = "";
        }
        return result;
        
        }

        /// <summary>
        /// Copies the settings controls into var__main_location and var__main_ini. Slot 1 gets the
        /// chosen location, 3 and 4 get the refresh and http texts, 0 gets the theme, and 7, 8, 11
        /// and 12 get the checkbox flags. It also sets var__main_currentlocationcode and
        /// var__main_locationi.
        /// </summary>
        private string __main_updateglobalvariables()
		{
        string currentCode = "";
        string selectedLocation = "";
        string defaultLocation = "";
        string locationEntry = "";
        string locationText = "";
        string index = "";
        string firstCode = "";
        string firstLocation = "";
        string themeDirExists = "";
        string conditionsExists = "";
        string themeIniExists = "";
        string themeValid = "";
        double count;
        double position;
        string result;
        
        
         try{
         index = "0";
        count = (this.var__main_locationsnb == "") ? 0d : double.Parse( this.var__main_locationsnb , cul );
        position = double.Parse( index , cul );
        // The loop is inclusive, so it covers slots 0 through var__main_locationsnb, one slot more
        // than that number. Each slot's text is copied from its runtime-named txtLocation
        // control.
        while( position <= count )
        {
        ((string[])this.var__main_location)[(int) ((index == "") ? 0d : double.Parse( index , cul ))] = ((EnhancedControls.CEnhancedTextBox)this.htControls["_" + Dbasic.Other.FixRuntimeControlName("txtLocation"   +    index               , "main").ToLower(cul)]).Text;
        // Slot 0 has its own designer-named radio button. Its text goes to slot 1 only when that
        // button is checked.
        if (this.LCompareEqual(index,"0") )
        {
        if (this.__main_rbtnlocation0.Checked.ToString(cul).ToLower(cul) ==   "true"                      )
        {
        firstLocation = ((string[])this.var__main_location)[0];
        ((string[])this.var__main_ini)[1] =   firstLocation    ==   null               ? ""                 : firstLocation;
        firstCode = ((string[])this.var__main_ini)[1];
        this.var__main_currentlocationcode =   firstCode    ==   null               ? ""                 : firstCode;
        this.var__main_locationi = "0";
        }
        }
        else
        {
        // Any later checked slot overwrites what an earlier one stored, so the highest-numbered
        // checked slot wins.
        if (((EnhancedControls.CEnhancedRadioBtn)this.htControls["_" + Dbasic.Other.FixRuntimeControlName("rbtnLocation"   +    index               , "main").ToLower(cul)]).Checked.ToString(cul).ToLower(cul) ==   "true"                      )
        {
        locationEntry = ((string[])this.var__main_location)[(int) ((index == "") ? 0d : double.Parse( index , cul ))];
        locationText = locationEntry     ==   null               ? ""                 : locationEntry;
        // A checked slot with empty text falls back to slot 0's text and resets locationi to "0".
        if (this.LCompareEqual(locationText,"") )
        {
        defaultLocation = ((string[])this.var__main_location)[0];
        ((string[])this.var__main_ini)[1] =   defaultLocation    ==   null               ? ""                 : defaultLocation;
        this.var__main_locationi = "0";
        }
        else
        {
        selectedLocation = ((string[])this.var__main_location)[(int) ((index == "") ? 0d : double.Parse( index , cul ))];
        ((string[])this.var__main_ini)[1] =   selectedLocation    ==   null               ? ""                 : selectedLocation;
        this.var__main_locationi = index;
        }
        currentCode = ((string[])this.var__main_ini)[1];
        this.var__main_currentlocationcode =   currentCode    ==   null               ? ""                 : currentCode;
        }
        }
        position = position + 1d;
        index = position.ToString(cul);
        }
        // This default applies only when no checked slot produced a code and none was left from an
        // earlier call.
        if (this.LCompareEqual(this.var__main_currentlocationcode,"") )
        {
        ((string[])this.var__main_ini)[1] = "77095";
        this.var__main_currentlocationcode =    ((string[])this.var__main_ini)[1]   ==   null               ? ""                 : ((string[])this.var__main_ini)[1];
        }
        // Empty refresh or http boxes leave the stored values as they were.
        if (this.__main_txtrefreshsetting.Text.Length > 0 )
        {
        ((string[])this.var__main_ini)[3] = this.__main_txtrefreshsetting.Text;
        }
        if (this.__main_txthttpsetting.Text.Length > 0 )
        {
        ((string[])this.var__main_ini)[4] = this.__main_txthttpsetting.Text;
        }
        // A new theme directory is accepted only if it exists and holds both conditions.txt and
        // theme.ini. Otherwise slot 0 keeps the old theme.
        themeDirExists = (System.IO.Directory.Exists(System.IO.Path.Combine( this.b4pdir, (this.b4pdir + "\\themes\\" + this.var__main_newthemedir) ))).ToString(cul).ToLower(cul);
        conditionsExists = (System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, (this.b4pdir + "\\themes\\" + this.var__main_newthemedir + "\\conditions.txt") ))).ToString(cul).ToLower(cul);
        themeIniExists = (System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, (this.b4pdir + "\\themes\\" + this.var__main_newthemedir + "\\theme.ini") ))).ToString(cul).ToLower(cul);
        if (this.LCompareEqual(themeDirExists,"true") && this.LCompareEqual(conditionsExists,"true") && themeIniExists.ToLower(cul) ==   "true"                      )
        {
        themeValid = "1";
        }
        else
        {
        themeValid = "0";
        }
        if (this.LCompareEqual(themeValid,"1") )
        {
        ((string[])this.var__main_ini)[0] = this.var__main_newthemedir;
        }
        // Two-level flag: "0" when the first box is unchecked, "1" when only the first is checked,
        // "2" when both are. The second box counts only while the first is checked.
        if (this.__main_chblvm.Checked.ToString(cul).ToLower(cul) ==   "true"                      )
        {
        if (this.__main_chblvm2.Checked.ToString(cul).ToLower(cul) ==   "true" )
        {
        ((string[])this.var__main_ini)[8] = "2";
        }
        else
        {
        ((string[])this.var__main_ini)[8] = "1";
        }
        }
        else
        {
        ((string[])this.var__main_ini)[8] = "0";
        }
        // Same three-state encoding as slot 8, stored in slot 7.
        if (this.__main_chbs2u.Checked.ToString(cul).ToLower(cul) ==   "true"                      )
        {
        if (this.__main_chbs2u2.Checked.ToString(cul).ToLower(cul) ==   "true" )
        {
        ((string[])this.var__main_ini)[7] = "2";
        }
        else
        {
        ((string[])this.var__main_ini)[7] = "1";
        }
        }
        else
        {
        ((string[])this.var__main_ini)[7] = "0";
        }
        if (this.__main_cbxcheck4update.Checked.ToString(cul).ToLower(cul) ==   "true"                      )
        {
        ((string[])this.var__main_ini)[12] = "1";
        }
        else
        {
        ((string[])this.var__main_ini)[12] = "0";
        }
        if (this.__main_cbxstartupdl.Checked.ToString(cul).ToLower(cul) ==   "true"                      )
        {
        ((string[])this.var__main_ini)[11] = "1";
        }
        else
        {
        ((string[])this.var__main_ini)[11] = "0";
        }
        
        result = "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_updateglobalvariables");
              result = "";
        }
        return result;
        
        }

        /// <summary>
        /// Loads 49 weather-condition lines (indices 0 to 48) from the language file into
        /// var__main_weathercondtext, using var__main_language_i to pick the file.
        /// </summary>
        private string __main_loadweathercondtexts()
		{
        string line = "";
        string index = "";
        string fileName = "";
        int errorState = 0;
        bool matched;
        string language;
        double lastIndex;
        double position;
        string result;
        
        
        try
        {
        // Re-entry path: when the catch block calls this method again with
        // err__main_loadweathercondtexts at 1, the saved locals are restored, the flag is cleared
        // and the body is skipped. The call then returns "" with the exception left in lastError
        // and no ShowError.
        bool resumed = false;
        if (this.err__main_loadweathercondtexts > 0)
        {
        fileName = localVars[2];
        index = localVars[1];
        line = localVars[0];
        if (this.err__main_loadweathercondtexts == 1)
        {
        this.err__main_loadweathercondtexts = 0;
        resumed = true;
        }
        }
        if (!resumed)
        {
        // From here on any exception takes the silent re-entry path instead of ShowError.
        errorState = 1;
        matched = false;
        language = this.var__main_language_i;
        // Runs at most twice. An empty language is retried once as "0", and the loop breaks on any
        // match or any non-empty language.
        while (true)
        {
        if (language == this.var__main_cenglish)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondE.txt";
        matched = true;
        }
        else if (language == this.var__main_cfrench)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondF.txt";
        matched = true;
        }
        else if (language == this.var__main_cgerman)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondD.txt";
        matched = true;
        }
        else if (language == this.var__main_cspanish)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondS.txt";
        matched = true;
        }
        else if (language == this.var__main_citalian)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondI.txt";
        matched = true;
        }
        else if (language == this.var__main_cportuguese)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondP.txt";
        matched = true;
        }
        else if (language == this.var__main_cjapanese)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondJ.txt";
        matched = true;
        }
        else if (language == this.var__main_crussian)
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondR.txt";
        matched = true;
        }
        if (matched || !(language == "") )break;
        language = "0";
        }
        // Falls back to the English file when the chosen file is missing. This includes the case
        // where no constant matched and fileName is still empty.
        if (!System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, fileName )))
        {
        fileName = this.b4pdir + "\\lng\\WeatherCondE.txt";
        }
        this.htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine( this.b4pdir, fileName ),System.Text.Encoding.UTF8));
        index = "0";
        lastIndex = 48d;
        position = double.Parse( index , cul );
        while (position <= lastIndex)
        {
        // Lines past the end of the file are stored as "@eof@", so all 49 slots are always filled.
        line = ((System.IO.StreamReader) this.htStreams["_main_c1"]).ReadLine();
        ((string[])this.var__main_weathercondtext)[(int) ((index == "") ? 0d : double.Parse( index , cul ))] =    line   ==   null               ? "@eof@"                 : line;
        position = position + 1d;
        index = position.ToString(cul);
        }
        if (this.htStreams.Contains("_main_c1") )
        {
        ((IStream) this.htStreams[(object) "_main_c1"]).Close();
        this.htStreams.Remove("_main_c1");
        System.GC.Collect();
        }
        }
        
        result = "";}
        catch (System.Exception ex)
        {
        if (errorState > 0)
        {
        this.lastError = ex;
        this.err__main_loadweathercondtexts = errorState;
        this.localVars = new string[] {line,index,fileName};
        result = __main_loadweathercondtexts();
        }
        else
        {
         ShowError(ex, "__main_loadweathercondtexts");
        result = "";
        }
        }
        return result;
        
        }

        /// <summary>
        /// Picks a background bitmap for the current theme by screen orientation. If no image file
        /// exists, it paints the form and the three image controls with the color in theme slot 0.
        /// </summary>
        private string __main_loadbackgroundimage()
		{
        string themeName = "";
        string extension = "";
        string imagePath = "";
        string colorText = "";
        int errorState = 0;
        string backgroundPath;
        string result;
        
        
        try
        {
        bool resumed = false;
        // Same one-shot re-entry scheme as __main_loadweathercondtexts: a failure after errorState
        // is set returns "" with the exception kept in lastError.
        if (this.err__main_loadbackgroundimage > 0)
        {
        colorText = localVars[3];
        imagePath = localVars[2];
        extension = localVars[1];
        themeName = localVars[0];
        if (this.err__main_loadbackgroundimage == 1)
        {
        this.err__main_loadbackgroundimage = 0;
        resumed = true;
        }
        }
        if (!resumed)
        {
        errorState = 1;
        themeName =    ((string[])this.var__main_ini)[0]   ==   null               ? ""                 : ((string[])this.var__main_ini)[0];
        extension =    ((string[])this.var__main_theme)[13]   ==   null               ? ""                 : ((string[])this.var__main_theme)[13];
        backgroundPath = this.b4pdir + "\\themes\\" + themeName + "\\background\\" + themeName;
        // Portrait test with 52 pixels taken off the height. A 240x320 screen gives 268 > 240,
        // which is portrait. A 320x240 screen gives 188 > 320, which is false and is treated as
        // landscape.
        if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
        {
        // Portrait tries the plain file name first and then the "P" variant. Landscape tries the
        // "L" variant first and then the plain name.
        imagePath = backgroundPath + "." + extension;
        if (System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, imagePath )))
        {
        this.__main_form1.MyBitmap = this.Other.GetBitmapFromString(imagePath);
        }
        else
        {
        imagePath = backgroundPath + "P." + extension;
        if (System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, imagePath )))
        {
        this.__main_form1.MyBitmap = this.Other.GetBitmapFromString(imagePath);
        }
        else
        {
        colorText = ((string[])this.var__main_theme)[0];
        // Theme slot 0 is parsed as one ARGB integer; null or "" gives 0.
        this.__main_form1.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        this.__main_imgcurrent.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        this.__main_imgtoday.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        this.__main_imgtomorrow.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        }
        }
        }
        else
        {
        imagePath = backgroundPath + "L." + extension;
        if (System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, imagePath )))
        {
        this.__main_form1.MyBitmap = this.Other.GetBitmapFromString(imagePath);
        }
        else
        {
        imagePath = backgroundPath + "." + extension;
        if (System.IO.File.Exists(System.IO.Path.Combine( this.b4pdir, imagePath )))
        {
        this.__main_form1.MyBitmap = this.Other.GetBitmapFromString(imagePath);
        }
        else
        {
        colorText = ((string[])this.var__main_theme)[0];
        this.__main_form1.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        this.__main_imgcurrent.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        this.__main_imgtoday.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        this.__main_imgtomorrow.BackColor = Color.FromArgb((int) (colorText == null ? 0d : double.Parse(colorText == "" ? "0" : colorText, cul)));
        }
        }
        }
        }
        
        result = "";}
        catch (System.Exception ex)
        {
        if (errorState > 0)
        {
        this.lastError = ex;
        this.err__main_loadbackgroundimage = errorState;
        this.localVars = new string[] {themeName,extension,imagePath,colorText};
        result = __main_loadbackgroundimage();
        }
        else
        {
         ShowError(ex, "__main_loadbackgroundimage");
        result = "";
        }
        }
        return result;
        
        }

        /// <summary>
        /// Records the press position in var__main_sw_x0 and var__main_sw_y0 for other handlers to
        /// read.
        /// </summary>
        private string __main_form1_mousedown(string var__main_x, string var__main_y)
		{
        
        
         try{
         this.var__main_sw_x0 = var__main_x;
        this.var__main_sw_y0 = var__main_y;
        return "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_form1_mousedown");
              return "";
        }
        
        }

        /// <summary>
        /// Counts down once per tick while setting slot 3 is above 0, then refreshes and reloads
        /// the count from slot 3. With slot 3 at "3", the count goes 3, 2, 1, 0, and the refresh
        /// fires on the third tick. A value of 0, "" or null turns refreshing off.
        /// </summary>
        private string __main_timer1_tick()
		{
        string refreshSetting = "";
        string refreshInterval = "";
        string result;
        
        
         try{
         refreshSetting = ((string[])this.var__main_ini)[3];
        if ((refreshSetting    ==   null                 ? 0d                   : double.Parse( refreshSetting    ==   ""               ? "0"                 : refreshSetting , cul)) > 0d )
        {
        this.var__main_timercountdown = (((this.var__main_timercountdown == "") ? 0d : double.Parse( this.var__main_timercountdown , cul )) - 1d).ToString(cul);
        // Uses <= rather than == so that a count that starts at or below zero still triggers a
        // refresh.
        if (((this.var__main_timercountdown == "") ? 0d : double.Parse( this.var__main_timercountdown , cul )) <= 0d )
        {
        this.__main_refreshweather(this.var__main_todayscreen);
        refreshInterval = ((string[])this.var__main_ini)[3];
        this.var__main_timercountdown =   refreshInterval    ==   null               ? ""                 : refreshInterval;
        }
        }
        
        result = "";}
        catch (System.Exception ex)
        {
             ShowError(ex, "__main_timer1_tick");
              result = "";
        }
        return result;
        
        }
    }
}
