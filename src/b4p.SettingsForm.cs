/*
 * Handlers behind the settings and location screens. They resize the settings controls' fonts,
 * load stored settings into the controls and write one checkbox back, fetch a sub-region page by
 * letter, convert Fahrenheit to Celsius, classify a pointer drag, and show the locations panel
 * with the current location selected. Numbers are kept as strings and read with Double.Parse under
 * cul, with an empty string taken as 0. Slot 6 of the var__main_ini string array is written by the
 * error-logging checkbox and read back when the settings are loaded. Each method traps exceptions,
 * passes them to ShowError with its own name, and returns an empty string.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using Dbasic.EnhancedControls;
using System.Windows.Forms;


namespace Dbasic {
  public partial class b4p{
    /// <summary>
    /// Gives every control listed below the point size stored in var__main_settingsfont, keeping
    /// each control's own font name and style. An empty setting yields size 0.0, which the Font
    /// constructor rejects, so the exception goes to ShowError at the first control.
    /// </summary>
    private string __main_setform3fonts()
    {
      // The same expression is parsed again for each control, so a value that Double.Parse cannot
      // read under cul throws before any font changes.
      try {
        ((Control)__main_lbllocationdescription).Font = new Font(((Control)__main_lbllocationdescription).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_lbllocationdescription).Font.Style);
        ((Control)__main_lblautorefresh).Font = new Font(((Control)__main_lblautorefresh).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_lblautorefresh).Font.Style);
        ((Control)__main_txtrefreshsetting).Font = new Font(((Control)__main_txtrefreshsetting).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtrefreshsetting).Font.Style);
        ((Control)__main_lblhttp).Font = new Font(((Control)__main_lblhttp).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_lblhttp).Font.Style);
        ((Control)__main_txthttpsetting).Font = new Font(((Control)__main_txthttpsetting).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txthttpsetting).Font.Style);
        ((Control)__main_lbltheme).Font = new Font(((Control)__main_lbltheme).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_lbltheme).Font.Style);
        ((Control)__main_cbxsettingstheme).Font = new Font(((Control)__main_cbxsettingstheme).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_cbxsettingstheme).Font.Style);
        ((Control)__main_chberrorlogging).Font = new Font(((Control)__main_chberrorlogging).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_chberrorlogging).Font.Style);
        ((Control)__main_chblvm).Font = new Font(((Control)__main_chblvm).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_chblvm).Font.Style);
        ((Control)__main_chblvm2).Font = new Font(((Control)__main_chblvm2).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_chblvm2).Font.Style);
        ((Control)__main_chbs2u).Font = new Font(((Control)__main_chbs2u).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_chbs2u).Font.Style);
        ((Control)__main_chbs2u2).Font = new Font(((Control)__main_chbs2u2).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_chbs2u2).Font.Style);
        ((Control)__main_rbtncelcius).Font = new Font(((Control)__main_rbtncelcius).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtncelcius).Font.Style);
        ((Control)__main_rbtnfarenheit).Font = new Font(((Control)__main_rbtnfarenheit).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtnfarenheit).Font.Style);
        ((Control)__main_rbtenglish).Font = new Font(((Control)__main_rbtenglish).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtenglish).Font.Style);
        ((Control)__main_rbtspanish).Font = new Font(((Control)__main_rbtspanish).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtspanish).Font.Style);
        ((Control)__main_rbtfrench).Font = new Font(((Control)__main_rbtfrench).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtfrench).Font.Style);
        ((Control)__main_rbtportuguese).Font = new Font(((Control)__main_rbtportuguese).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtportuguese).Font.Style);
        ((Control)__main_rbtgerman).Font = new Font(((Control)__main_rbtgerman).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtgerman).Font.Style);
        ((Control)__main_rbtrussian).Font = new Font(((Control)__main_rbtrussian).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtrussian).Font.Style);
        ((Control)__main_rbtitalian).Font = new Font(((Control)__main_rbtitalian).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtitalian).Font.Style);
        ((Control)__main_rbtjapanese).Font = new Font(((Control)__main_rbtjapanese).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_rbtjapanese).Font.Style);
        ((Control)__main_lblcode).Font = new Font(((Control)__main_lblcode).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_lblcode).Font.Style);
        ((Control)__main_cbxcontinent).Font = new Font(((Control)__main_cbxcontinent).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_cbxcontinent).Font.Style);
        ((Control)__main_cbxcountry).Font = new Font(((Control)__main_cbxcountry).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_cbxcountry).Font.Style);
        ((Control)__main_cbxalphabet).Font = new Font(((Control)__main_cbxalphabet).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_cbxalphabet).Font.Style);
        ((Control)__main_cbxcity).Font = new Font(((Control)__main_cbxcity).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_cbxcity).Font.Style);
        ((Control)__main_cbxlocationindex).Font = new Font(((Control)__main_cbxlocationindex).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_cbxlocationindex).Font.Style);
        ((Control)__main_txtlocation0).Font = new Font(((Control)__main_txtlocation0).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation0).Font.Style);
        ((Control)__main_txtlocation1).Font = new Font(((Control)__main_txtlocation1).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation1).Font.Style);
        ((Control)__main_txtlocation2).Font = new Font(((Control)__main_txtlocation2).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation2).Font.Style);
        ((Control)__main_txtlocation3).Font = new Font(((Control)__main_txtlocation3).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation3).Font.Style);
        ((Control)__main_txtlocation4).Font = new Font(((Control)__main_txtlocation4).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation4).Font.Style);
        ((Control)__main_txtlocation5).Font = new Font(((Control)__main_txtlocation5).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation5).Font.Style);
        ((Control)__main_txtlocation6).Font = new Font(((Control)__main_txtlocation6).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation6).Font.Style);
        ((Control)__main_txtlocation7).Font = new Font(((Control)__main_txtlocation7).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation7).Font.Style);
        ((Control)__main_txtlocation8).Font = new Font(((Control)__main_txtlocation8).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation8).Font.Style);
        ((Control)__main_txtlocation9).Font = new Font(((Control)__main_txtlocation9).Font.Name,((float)(((var__main_settingsfont).Equals("") ? 0.0 : Double.Parse(var__main_settingsfont,cul)))),((Control)__main_txtlocation9).Font.Style);
        return "";
      }
      catch(Exception e) {
        // Reached at the first failing control. Controls already given the new font keep it, and
        // the rest keep their old one.
        ShowError(e,"__main_setform3fonts");
        return "";
      }
    }
    /// <summary>
    /// With "A", the stored regional path for the current region is used unchanged. For any other
    /// letter, the last 14 characters are cut from that path, and "_", the picked letter and
    /// "/regional.html" are appended. The result is fetched and passed on to browse the
    /// sub-regions. A stored path shorter than 14 characters makes SubString fail, and ShowError
    /// handles it.
    /// </summary>
    private string __main_cbxalphabet_selectionchanged(string var__main_index,string var__main_value)
    {
      string var__main_page = "";
      try {
        if (LCompareEqual(var__main_value,"A")) {
          // var__main_regioni holds the index into __main_al2 as a string, and an empty value
          // selects entry 0. The result goes into the class-level var__main_txt, which
          // __main_updatesettings also overwrites.
          var__main_txt = "http://weather.yahoo.com/"+__main_al2[((int)((var__main_regioni).Equals("") ? 0.0 : Double.Parse(var__main_regioni,cul)))].ToString();
        }
        else {
          var__main_txt = "http://weather.yahoo.com/";
          // Example: a stored path of 30 characters keeps its first 16. One of exactly 14 keeps
          // nothing, so only the site prefix remains before the letter is added.
          var__main_txt += Other.SubString(__main_al2[((int)((var__main_regioni).Equals("") ? 0.0 : Double.Parse(var__main_regioni,cul)))].ToString(),0,(int)(__main_al2[((int)((var__main_regioni).Equals("") ? 0.0 : Double.Parse(var__main_regioni,cul)))].ToString().Length-14));
          // The letter appended is the combo item at var__main_index, not var__main_value. The two
          // agree only while that item's text equals the value passed in.
          var__main_txt = var__main_txt+"_"+((ListControl)__main_cbxalphabet).Items[((int)((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)))]+"/regional.html";
        }
        // The fetched page text goes straight to __main_browsesubregional. Whatever either call
        // throws lands in ShowError below.
        var__main_page = __main_webrequest(var__main_txt);
        __main_browsesubregional(var__main_page);
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_cbxalphabet_selectionchanged");
        return "";
      }
    }
    /// <summary>
    /// Converts a Fahrenheit string to a whole Celsius string, rounding by adding 0.5 before
    /// Math.Floor. Example: 100 gives 5/9 × 68 = 37.78, plus 0.5 is 38.28, floored to 38. An empty
    /// input counts as 0 and gives -17.78 + 0.5 = -17.28, floored to -18. Text that cannot be
    /// parsed returns an empty string.
    /// </summary>
    private string __main_tempf_c(string var__main_temp)
    {
      string ret = "";
      try {
        // The result is formatted with cul, matching the culture used for the parse.
        ret = (Math.Floor(5.0/9.0*((((var__main_temp).Equals("") ? 0.0 : Double.Parse(var__main_temp,cul))-32))+0.5)).ToString(cul);
      }
      catch(Exception e) {
        ShowError(e,"__main_tempf_c");
        ret = "";
      }
      return ret;
    }
    /// <summary>
    /// Fills the settings screen from stored state. The theme combo comes from the entries
    /// Other.DirSearch finds under the themes directory, the HTTP and refresh fields from slots 4
    /// and 3 of var__main_ini, the location text boxes from var__main_location, and three
    /// checkboxes from slots 6, 7 and 8.
    /// </summary>
    private string __main_updatesettings()
    {
      string var__main_index = "";
      try {
        // Cleared first so repeated calls do not stack old entries. Other.DirSearch receives the
        // list by its name as a string.
        __main_al1.Clear();
        Other.DirSearch("__main_al1",b4pdir+"\\themes","*");
        __main_cbxsettingstheme.Items.Clear();
        var__main_index = "0";
        // Runs index 0 to Count - 1. With no entries the end is -1, so the body never runs and
        // this loop selects nothing.
        for(double var__main_indexStep = 1, var__main_indexEnd = ((double)((__main_al1.Count) - (1)))*var__main_indexStep;(var__main_indexStep >= 0 ? ((Double.Parse(var__main_index)) <= var__main_indexEnd) : ((Double.Parse(var__main_index)) >= var__main_indexEnd));var__main_index = ((Double.Parse(var__main_index))+var__main_indexStep).ToString(cul)) {
          // Cuts the themes-directory prefix and its trailing backslash from each entry, leaving
          // the name relative to that directory. Example: with a 10-character b4pdir the prefix is
          // 18 characters, so a 25-character entry yields its last 7.
          var__main_txt = (Other.SubString(__main_al1[((int)((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)))].ToString(),(int)((b4pdir+"\\themes\\").Length),(int)(__main_al1[((int)((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)))].ToString().Length-(b4pdir+"\\themes\\").Length)));
          __main_cbxsettingstheme.Items.Add(var__main_txt);
          // The entry equal to slot 0 of var__main_ini becomes the selection. If none match, this
          // loop sets no selection.
          if (CompareEqual(var__main_txt,((string[])var__main_ini)[0] ?? "")) {
            ((ListControl)__main_cbxsettingstheme).SelectedIndex = ((int)((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)));
          }
        }
        __main_txthttpsetting.Text = ((string[])var__main_ini)[4];
        __main_txtrefreshsetting.Text = ((string[])var__main_ini)[3];
        var__main_index = "0";
        // var__main_locationsnb acts as the highest index, not a count, because the loop is
        // inclusive. A value of 9 fills txtLocation0 to txtLocation9, ten boxes. Each box is found
        // in htControls under "_" plus its fixed, lower-cased runtime name.
        for(double var__main_indexStep = 1, var__main_indexEnd = ((double)(((var__main_locationsnb).Equals("") ? 0.0 : Double.Parse(var__main_locationsnb,cul))))*var__main_indexStep;(var__main_indexStep >= 0 ? ((Double.Parse(var__main_index)) <= var__main_indexEnd) : ((Double.Parse(var__main_index)) >= var__main_indexEnd));var__main_index = ((Double.Parse(var__main_index))+var__main_indexStep).ToString(cul)) {
          ((CEnhancedTextBox)htControls[("_"+Other.FixRuntimeControlName("txtLocation"+var__main_index,"main").ToLower(cul))]).Text = ((string[])var__main_location)[((int)((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)))];
        }
        // Only the exact text "0" unchecks the box. "1", any other text, or a null entry (read as
        // "") checks it. Slots 7 and 8 below follow the same rule.
        if (LCompareEqual(((string[])var__main_ini)[6] ?? "","0")) {
          __main_chberrorlogging.Checked = bool.Parse("false".ToLower(cul));
        }
        else {
          __main_chberrorlogging.Checked = bool.Parse("true".ToLower(cul));
        }
        if (LCompareEqual(((string[])var__main_ini)[7] ?? "","0")) {
          __main_chbs2u.Checked = bool.Parse("false".ToLower(cul));
        }
        else {
          __main_chbs2u.Checked = bool.Parse("true".ToLower(cul));
        }
        if (LCompareEqual(((string[])var__main_ini)[8] ?? "","0")) {
          __main_chblvm.Checked = bool.Parse("false".ToLower(cul));
        }
        else {
          __main_chblvm.Checked = bool.Parse("true".ToLower(cul));
        }
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_updatesettings");
        return "";
      }
    }
    /// <summary>
    /// Only when cPPC is "true", writes a one-line XML description of the program (name, public
    /// version, description, version URL and cab URL) to pocket_forecast.xml in an AppToDate
    /// folder. The folder is created when missing, and the file is overwritten, not appended, and
    /// written as ASCII.
    /// </summary>
    private string __main_checkapptodate()
    {
      string var__main_content = "";
      try {
        if ((cPPC).Equals("true")) {
          // Directory.Exists is turned into text and compared with "false". Boolean.ToString gives
          // "False", which ToLower makes match.
          if ((Directory.Exists(Path.Combine(b4pdir,"\\Application Data\\AppToDate"))).ToString(cul).ToLower(cul).Equals("false")) {
            Directory.CreateDirectory(Path.Combine(b4pdir,"\\Application Data\\AppToDate"));
          }
          // The writer is kept in htStreams under the key "_main_c1" and is closed and removed
          // again below before the method returns.
          htStreams.Add("_main_c1",new CStreamWriter(Path.Combine(b4pdir,"\\Application Data\\AppToDate\\pocket_forecast.xml"),false,Encoding.ASCII));
          var__main_content = "<application><name>"+var__main_programname+"</name><version>"+var__main_programpublicversion+"</version><description>"+var__main_programdescription+"</description><versionurl>"+var__main_programversionurl+"</versionurl><caburl>"+var__main_programcaburl+"</caburl></application>";
          ((StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_content);
          // Closing and removing the entry frees the key, so the next call can register "_main_c1"
          // again. GC.Collect then forces a full collection.
          if (htStreams.Contains("_main_c1")) {
            ((IStream)htStreams["_main_c1"]).Close();
            htStreams.Remove("_main_c1");
            GC.Collect();
          }
        }
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_checkapptodate");
        return "";
      }
    }
    /// <summary>
    /// Classifies a pointer position against two fixed rectangles. The current point (x, y) and the
    /// start point in var__main_sw_x0 and var__main_sw_y0 must both lie strictly inside the same
    /// one. The horizontal box spans x 10–180 and y 70–180, and the vertical box spans x 70–160 and
    /// y 10–230. The horizontal box gives "H". Otherwise the vertical box gives "D" or "U", and
    /// anywhere else gives an empty string.
    /// </summary>
    private string __main_mousemove(string var__main_x,string var__main_y)
    {
      string var__main_hleft = "";
      string var__main_hright = "";
      string var__main_htop = "";
      string var__main_hbottom = "";
      string var__main_vleft = "";
      string var__main_vright = "";
      string var__main_vtop = "";
      string var__main_vbottom = "";
      try {
        (50.0*((var__main_scale).Equals("") ? 0.0 : Double.Parse(var__main_scale,cul))).ToString(cul);
        var__main_hleft = "10";
        var__main_hright = "180";
        var__main_htop = "70";
        var__main_hbottom = "180";
        var__main_vleft = "70";
        var__main_vright = "160";
        var__main_vtop = "10";
        var__main_vbottom = "230";
        // Tested first, so a pair inside the overlap of both boxes (x 70–160, y 70–180) returns
        // "H". Empty coordinates parse to 0 and fail every lower bound.
        if ((((var__main_x).Equals("") ? 0.0 : Double.Parse(var__main_x,cul)) > ((var__main_hleft).Equals("") ? 0.0 : Double.Parse(var__main_hleft,cul))) && (((var__main_x).Equals("") ? 0.0 : Double.Parse(var__main_x,cul)) < ((var__main_hright).Equals("") ? 0.0 : Double.Parse(var__main_hright,cul))) && (((var__main_y).Equals("") ? 0.0 : Double.Parse(var__main_y,cul)) > ((var__main_htop).Equals("") ? 0.0 : Double.Parse(var__main_htop,cul))) && (((var__main_y).Equals("") ? 0.0 : Double.Parse(var__main_y,cul)) < ((var__main_hbottom).Equals("") ? 0.0 : Double.Parse(var__main_hbottom,cul))) && (((var__main_sw_x0).Equals("") ? 0.0 : Double.Parse(var__main_sw_x0,cul)) > ((var__main_hleft).Equals("") ? 0.0 : Double.Parse(var__main_hleft,cul))) && (((var__main_sw_x0).Equals("") ? 0.0 : Double.Parse(var__main_sw_x0,cul)) < ((var__main_hright).Equals("") ? 0.0 : Double.Parse(var__main_hright,cul))) && (((var__main_sw_y0).Equals("") ? 0.0 : Double.Parse(var__main_sw_y0,cul)) > ((var__main_htop).Equals("") ? 0.0 : Double.Parse(var__main_htop,cul))) && (((var__main_sw_y0).Equals("") ? 0.0 : Double.Parse(var__main_sw_y0,cul)) < ((var__main_hbottom).Equals("") ? 0.0 : Double.Parse(var__main_hbottom,cul)))) {
          return "H";
        }
        if ((((var__main_x).Equals("") ? 0.0 : Double.Parse(var__main_x,cul)) > ((var__main_vleft).Equals("") ? 0.0 : Double.Parse(var__main_vleft,cul))) && (((var__main_x).Equals("") ? 0.0 : Double.Parse(var__main_x,cul)) < ((var__main_vright).Equals("") ? 0.0 : Double.Parse(var__main_vright,cul))) && (((var__main_y).Equals("") ? 0.0 : Double.Parse(var__main_y,cul)) > ((var__main_vtop).Equals("") ? 0.0 : Double.Parse(var__main_vtop,cul))) && (((var__main_y).Equals("") ? 0.0 : Double.Parse(var__main_y,cul)) < ((var__main_vbottom).Equals("") ? 0.0 : Double.Parse(var__main_vbottom,cul))) && (((var__main_sw_x0).Equals("") ? 0.0 : Double.Parse(var__main_sw_x0,cul)) > ((var__main_vleft).Equals("") ? 0.0 : Double.Parse(var__main_vleft,cul))) && (((var__main_sw_x0).Equals("") ? 0.0 : Double.Parse(var__main_sw_x0,cul)) < ((var__main_vright).Equals("") ? 0.0 : Double.Parse(var__main_vright,cul))) && (((var__main_sw_y0).Equals("") ? 0.0 : Double.Parse(var__main_sw_y0,cul)) > ((var__main_vtop).Equals("") ? 0.0 : Double.Parse(var__main_vtop,cul))) && (((var__main_sw_y0).Equals("") ? 0.0 : Double.Parse(var__main_sw_y0,cul)) < ((var__main_vbottom).Equals("") ? 0.0 : Double.Parse(var__main_vbottom,cul)))) {
          // Compares y with the horizontal box's top (70), not with the start point. Example:
          // start (100, 50) and now (100, 60) miss the horizontal box but pass the vertical one,
          // and 60 is not above 70, giving "U". With the current point at (100, 200), the result
          // is "D".
          return (((((var__main_y).Equals("") ? 0.0 : Double.Parse(var__main_y,cul))) > ((var__main_htop).Equals("") ? 0.0 : Double.Parse(var__main_htop,cul)))) ? "D" : ("U");
        }
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_mousemove");
        return "";
      }
    }
    /// <summary>
    /// Stores the checkbox state in slot 6 of var__main_ini as "1" or "0", the form
    /// __main_updatesettings reads back. Nothing is written to disk here.
    /// </summary>
    private string __main_chberrorlogging_click()
    {
      try {
        // Checked becomes "True" or "False" and is lower-cased before the comparison.
        if (((__main_chberrorlogging.Checked).ToString(cul).ToLower(cul)).Equals("true")) {
          ((string[])var__main_ini)[6] = "1";
        }
        else {
          ((string[])var__main_ini)[6] = "0";
        }
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_chberrorlogging_click");
        return "";
      }
    }
    /// <summary>
    /// Switches the language index to var__main_cenglish. The language text and weather-condition
    /// texts are reloaded before __main_updatelanguage runs.
    /// </summary>
    private string __main_rbtenglish_click()
    {
      try {
        var__main_language_i = var__main_cenglish;
        __main_loadlanguagetext();
        __main_loadweathercondtexts();
        __main_updatelanguage();
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_rbtenglish_click");
        return "";
      }
    }
    /// <summary>
    /// Shows the location-editing panel between the top and bottom bars, hides the settings and
    /// language panels, and checks the radio button of the current location.
    /// </summary>
    private string __main_editlocations()
    {
      string var__main_bottomedge = "";
      string var__main_topedge = "";
      string var__main_index = "";
      try {
        // The panel fills the gap between the top bar's lower edge and the bottom bar's upper
        // edge. Example: a top bar at 0 with height 30 and a bottom bar at 240 give a height of
        // 210.
        var__main_topedge = (((double)(((__main_pnltop).Top) + ((__main_pnltop).Height)))).ToString(cul);
        var__main_bottomedge = (((__main_pnlbottom).Top)).ToString(cul);
        ((Control)__main_pnllocations1).Height = ((int)(((var__main_bottomedge).Equals("") ? 0.0 : Double.Parse(var__main_bottomedge,cul)) - ((var__main_topedge).Equals("") ? 0.0 : Double.Parse(var__main_topedge,cul))));
        ((Control)__main_pnllocations1).Visible = bool.Parse("true".ToLower(cul));
        ((Control)__main_pnlsettings).Visible = bool.Parse("false".ToLower(cul));
        ((Control)__main_pnllanguage).Visible = bool.Parse("false".ToLower(cul));
        ((Control)__main_lbllocationdescription).Visible = bool.Parse("true".ToLower(cul));
        __main_chblocation0.Visible = bool.Parse("false".ToLower(cul));
        var__main_index = "0";
        // Same inclusive range as in __main_updatesettings, covering slots 0 through
        // var__main_locationsnb.
        for(double var__main_indexStep = 1, var__main_indexEnd = ((double)(((var__main_locationsnb).Equals("") ? 0.0 : Double.Parse(var__main_locationsnb,cul))))*var__main_indexStep;(var__main_indexStep >= 0 ? ((Double.Parse(var__main_index)) <= var__main_indexEnd) : ((Double.Parse(var__main_index)) >= var__main_indexEnd));var__main_index = ((Double.Parse(var__main_index))+var__main_indexStep).ToString(cul)) {
          // With an empty current code every pass skips this block, so the loop runs to its end.
          if (!LCompareEqual(var__main_currentlocationcode,"")) {
            if (CompareEqual(var__main_currentlocationcode,((string[])var__main_location)[((int)((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)))] ?? "")) {
              ((CEnhancedRadioBtn)htControls[("_"+Other.FixRuntimeControlName("rbtnLocation"+var__main_index,"main").ToLower(cul))]).Checked = bool.Parse("true".ToLower(cul));
              // The matched slot is stored as text in var__main_locationi.
              var__main_locationi = var__main_index;
              break;
            }
          }
        }
        // The loop only finishes past var__main_locationsnb when nothing matched. The
        // var__main_index counter is then locationsnb + 1. This check falls back to location 0. An
        // empty var__main_currentlocationcode also falls through to this branch.
        if ((((var__main_index).Equals("") ? 0.0 : Double.Parse(var__main_index,cul)))>(((var__main_locationsnb).Equals("") ? 0.0 : Double.Parse(var__main_locationsnb,cul)))) {
          __main_rbtnlocation0.Checked = bool.Parse("true".ToLower(cul));
          // The fallback also replaces the current code with slot 0's entry, or with an empty
          // string if that entry is null.
          var__main_currentlocationcode = ((string[])var__main_location)[0] ?? "";
          var__main_locationi = "0";
        }
        ((Control)__main_pnltop).Visible = bool.Parse("true".ToLower(cul));
        ((Control)__main_pnltop).Enabled = bool.Parse("true".ToLower(cul));
        ((Control)__main_pnlbottom).Enabled = bool.Parse("true".ToLower(cul));
        ((Control)__main_pnlbottom).Visible = bool.Parse("true".ToLower(cul));
        __main_form3.show();
        return "";
      }
      catch(Exception e) {
        ShowError(e,"__main_editlocations");
        return "";
      }
    }
  }
}
