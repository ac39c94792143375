/*
 * Part of class b4p that loads the current theme's settings file into the shared var__main_theme
 * array, rewrites a date string into the pattern kept in var__main_ini[9], and handles the quit
 * button, the settings-close button, the default-settings menu and scaled line drawing. The
 * methods share state through var__main_ini (theme folder at [0], date pattern at [9]) and
 * var__main_flagdisplay, where "10" is the main page and "11" or "12" a detail page. Open files
 * live in htStreams under the key "_main_c1", which every user closes and removes so the next user
 * can add it again. Every method returns an empty string and reports exceptions through ShowError,
 * except __main_loadthemeini, which saves its locals and re-enters itself.
 */
namespace Dbasic {
public partial class b4p {
/// <summary>
/// Resets the theme to defaults, then reads theme.ini from the themes folder named by
/// var__main_ini[0] line by line and overwrites the var__main_theme slots named by each known key.
/// </summary>
private string __main_loadthemeini(){
string themeDir="";
string readerThemeDir="";
string fontColorValue="";
string formColorValue="";
string themeKey="";
string radioColorValue="";
string buttonColorValue="";
string imageColorValue="";
string pdaFont="";
string pcFont="";
string labelFontValue="";
string barFontValue="";
string labelFontColor="";
string labelColor="";
string line="";
string formFontColor="";
string buttonBorder="";
string formColor="";
string barColor="";
string themeBorderColor="";
string currentLine="";
string buttonColor="";
string panelColor="";
string imageColor="";
string borderColor="";
string radioButtonColor="";
string textColorValue="";
string backgroundImageType="";
string checkBoxColorValue="";
string buttonImageType="";
string panelColorValue="";
string textColor="";
string labelColorValue="";
string checkBoxColor="";
string firstLine="";
// Stays 0 until the real work starts; the catch only saves locals and re-enters when it is above
// 0, and otherwise falls through to ShowError.
int errorStep=0;
try {
// Restores the locals in exactly the slot order the catch saved them, so both index lists must
// change together.
if (err__main_loadthemeini>0) {
firstLine=localVars[34];
checkBoxColor=localVars[33];
labelColorValue=localVars[32];
textColor=localVars[31];
panelColorValue=localVars[30];
buttonImageType=localVars[29];
checkBoxColorValue=localVars[28];
backgroundImageType=localVars[27];
textColorValue=localVars[26];
radioButtonColor=localVars[25];
borderColor=localVars[24];
imageColor=localVars[23];
panelColor=localVars[22];
buttonColor=localVars[21];
currentLine=localVars[20];
themeBorderColor=localVars[19];
barColor=localVars[18];
formColor=localVars[17];
buttonBorder=localVars[16];
formFontColor=localVars[15];
line=localVars[14];
labelColor=localVars[13];
labelFontColor=localVars[12];
barFontValue=localVars[11];
labelFontValue=localVars[10];
pcFont=localVars[9];
pdaFont=localVars[8];
imageColorValue=localVars[7];
buttonColorValue=localVars[6];
radioColorValue=localVars[5];
themeKey=localVars[4];
formColorValue=localVars[3];
fontColorValue=localVars[2];
readerThemeDir=localVars[1];
themeDir=localVars[0];
// Re-entry after a caught exception: the catch saved the locals and set this flag to the failing
// step, so with step 1 the call clears the flag, closes the file left open and returns.
if (err__main_loadthemeini == 1) {err__main_loadthemeini = 0; if (htStreams.Contains("_main_c1")) {((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1");} return "";}
}
// From here on any exception is recorded as step 1, which makes the re-entered call close the
// reader and return instead of retrying.
errorStep=1;
// Defaults go in first so that any key the file leaves out keeps its default value.
__main_setdefaultthemecolors();
if ((System.IO.File.Exists((System.IO.Path.Combine(this.b4pdir, (this.b4pdir + "\\themes\\" + (((string[])this.var__main_ini)[0]) + "\\theme.ini")))).ToString(cul).ToLower(cul) == "true")) {
// The key must be free at this point; it is removed after the loop and also in the step-1 re-entry
// path.
this.htStreams.Add("_main_c1", new CStreamReader((System.IO.Path.Combine(this.b4pdir, (this.b4pdir + "\\themes\\" + (((string[])this.var__main_ini)[0]) + "\\theme.ini"))), System.Text.Encoding.ASCII));
line = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine();
firstLine = line;
// "@eof@" acts as the end marker, so an empty file, whose first ReadLine gives null, skips the
// loop entirely.
currentLine = (line==null? "@eof@": firstLine);
while ((LCompareEqual(currentLine, "@eof@") == false)) {
// Splits on '=', so "FormColor=12345" gives ["FormColor", "12345"], and slot [1] holds the value.
this.var__main_arrtheme = currentLine.Split(("=").ToCharArray());
// String switch matching is ordinal and case-sensitive, so a key spelled with different case falls
// to default and is ignored.
switch ((((string[])this.var__main_arrtheme)[0])) {
case "FormColor" : 
((string[])this.var__main_theme)[0] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "FormFontColor" : 
((string[])this.var__main_theme)[1] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "LabelColor" : 
((string[])this.var__main_theme)[2] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "LabelFontColor" : 
((string[])this.var__main_theme)[3] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "BarColor" : 
((string[])this.var__main_theme)[4] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "BorderColor" : 
((string[])this.var__main_theme)[5] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "ImageColor" : 
((string[])this.var__main_theme)[6] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "PanelColor" : 
((string[])this.var__main_theme)[7] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "ButtonColor" : 
((string[])this.var__main_theme)[8] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "RadioButtonColor" : 
((string[])this.var__main_theme)[9] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "CheckBoxColor" : 
((string[])this.var__main_theme)[10] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "TextColor" : 
((string[])this.var__main_theme)[11] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
// Image types, fonts and the button border are stored as raw text; only color keys go through
// __main_setcolor.
case "buttonImageType" : 
((string[])this.var__main_theme)[12] = ((string[])this.var__main_arrtheme)[1];
break;
case "backgroundImageType" : 
((string[])this.var__main_theme)[13] = ((string[])this.var__main_arrtheme)[1];
break;
// One value fills eight color slots at once. Lines apply in file order, so a LabelColor line after
// this one overrides slot 2, while one before it is overwritten.
case "themeFormColor" : 
((string[])this.var__main_theme)[0] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[2] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[6] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[7] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[8] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[10] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[9] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[11] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
// Sets the form, label and bar font color slots (1, 3, 4) from a single value.
case "themeFontColor" : 
((string[])this.var__main_theme)[1] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[3] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
((string[])this.var__main_theme)[4] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "themeBorderColor" : 
((string[])this.var__main_theme)[5] = __main_setcolor(((string[])this.var__main_arrtheme)[1]);
break;
case "themePCFont" : 
((string[])this.var__main_theme)[14] = ((string[])this.var__main_arrtheme)[1];
break;
case "themePDAFont" : 
((string[])this.var__main_theme)[15] = ((string[])this.var__main_arrtheme)[1];
break;
case "themeButtonBorder" : 
((string[])this.var__main_theme)[16] = ((string[])this.var__main_arrtheme)[1];
break;
default : 
break;
}
// A null read switches currentLine to the end marker, which stops the loop on its next test.
if (((line = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine())) != (null)) {
currentLine = line;
} else {
currentLine = "@eof@";
}
}
// Closing and removing the entry frees "_main_c1" for the writer in __main_frm3btnclose_click,
// which adds the same key.
if (this.htStreams.Contains("_main_c1")) {
((IStream)this.htStreams["_main_c1"]).Close();
this.htStreams.Remove("_main_c1");
System.GC.Collect();
}
} else {
// With no theme file, the theme keeps the default colors.
__main_setdefaultthemecolors();
}
return "";
}catch (System.Exception __de) {
// After a failure at step 1, the locals go into a fresh 35-slot localVars and the exception into
// lastError. The recursive call sees the flag at 1 and clears it, closes the reader and returns
// "", so the recursion goes only one level deep.
if (errorStep>0) {
lastError=__de;err__main_loadthemeini= errorStep;localVars=new string[35];localVars[0]=themeDir;localVars[1]=readerThemeDir;localVars[2]=fontColorValue;localVars[3]=formColorValue;localVars[4]=themeKey;localVars[5]=radioColorValue;localVars[6]=buttonColorValue;localVars[7]=imageColorValue;localVars[8]=pdaFont;localVars[9]=pcFont;localVars[10]=labelFontValue;localVars[11]=barFontValue;localVars[12]=labelFontColor;localVars[13]=labelColor;localVars[14]=line;localVars[15]=formFontColor;localVars[16]=buttonBorder;localVars[17]=formColor;localVars[18]=barColor;localVars[19]=themeBorderColor;localVars[20]=currentLine;localVars[21]=buttonColor;localVars[22]=panelColor;localVars[23]=imageColor;localVars[24]=borderColor;localVars[25]=radioButtonColor;localVars[26]=textColorValue;localVars[27]=backgroundImageType;localVars[28]=checkBoxColorValue;localVars[29]=buttonImageType;localVars[30]=panelColorValue;localVars[31]=textColor;localVars[32]=labelColorValue;localVars[33]=checkBoxColor;localVars[34]=firstLine;
return __main_loadthemeini();}
else {
ShowError(__de, "__main_loadthemeini");return ""; }
}
}

/// <summary>
/// Extracts day, month name and year from the input, maps the month name to a two-digit number, and
/// substitutes the parts into the date pattern at var__main_ini[9].
/// </summary>
private string __main_fixyahoodate(string var__main_str){
string commaIndex="";
string day="";
string month="";
string datePattern="";
string monthToken="";
string yearToken="";
string dayToken="";
string year="";
string monthName="";
string result="";
try {
// A comma at index 0 or no comma at all takes the space-separated branch.
if ((System.Convert.ToDouble((var__main_str.IndexOf(",", 0)), cul) > 0)) {
commaIndex = (var__main_str.IndexOf(",", 0)).ToString(cul);
// Reads fixed fields relative to the comma. With the comma at index 3, Other.SubString is asked
// for (5,2) for the day, (8,3) for the month name and (12,4) for the year.
day = this.Other.SubString(var__main_str, (int)(((commaIndex=="")? 0: System.Convert.ToDouble(commaIndex, cul)) + 2), 2);
monthName = this.Other.SubString(var__main_str, (int)(((commaIndex=="")? 0: System.Convert.ToDouble(commaIndex, cul)) + 5), 3);
year = this.Other.SubString(var__main_str, (int)(((commaIndex=="")? 0: System.Convert.ToDouble(commaIndex, cul)) + 9), 4);
} else {
// Expects "day month year" tokens, for example "5 Mar 2024". Fewer than three tokens make the
// index throw, which ends in ShowError and an empty result.
this.var__main_arryahoodate = var__main_str.Split(((" ").ToString(cul)).ToCharArray());
day = (dayToken = ((string[])this.var__main_arryahoodate)[0]);
// Only a one-digit day is padded, so "5" becomes "05".
if ((dayToken.Length).ToString(cul) == "1") {
day = "0" + day;
}
monthName = (monthToken = ((string[])this.var__main_arryahoodate)[1]);
year = (yearToken=((string[])this.var__main_arryahoodate)[2]);
}
// Both "May" and "Mai" give "05". An unrecognized name leaves month empty, so "mm" in the pattern
// is replaced by nothing.
switch (monthName) {
case "Jan" : 
month = "01";
break;
case "Feb" : 
month = "02";
break;
case "Mar" : 
month = "03";
break;
case "Apr" : 
month = "04";
break;
case "May" : 
month = "05";
break;
case "Mai" : 
month = "05";
break;
case "Jun" : 
month = "06";
break;
case "Jul" : 
month = "07";
break;
case "Aug" : 
month = "08";
break;
case "Sep" : 
month = "09";
break;
case "Oct" : 
month = "10";
break;
case "Nov" : 
month = "11";
break;
case "Dec" : 
month = "12";
break;
default : 
break;
}
// A pattern with "yyyy" gets the full year. For example, "dd/mm/yyyy" with day "05", month "03"
// and year "2024" gives "05/03/2024". Replacement is case-sensitive and runs "mm", then "dd", then
// the year token.
if ((System.Convert.ToDouble(((datePattern=((string[])this.var__main_ini)[9]).IndexOf("yyyy", 0)), cul) > -1)) {
result = datePattern.Replace("mm", month);
result = result.Replace("dd", day);
result = result.Replace("yyyy", year);
} else {
result = datePattern.Replace("mm", month);
result = result.Replace("dd", day);
// For a two-digit pattern, "yy" is replaced by whatever Other.SubString(year, 2, 2) returns.
result = result.Replace("yy", this.Other.SubString(year, 2, 2));
}
return result;
}catch (System.Exception __de) {
ShowError(__de, "__main_fixyahoodate");return ""; }
}

/// <summary>
/// On the main page ("10") this button closes the program. On a detail page ("11" or "12") it acts
/// as a back button and returns to the main page.
/// </summary>
private string __main_btnquit_click(){
string buttonImage="";
try {
switch (var__main_flagdisplay) {
case "10" : 
// Closes the main form when one exists; otherwise CloseProgram ends the program.
if (((object)this.mainForm) != (null)) {
mainForm.Close();
} else {
CloseProgram();
}
return "";

case "11" : 
// Shows the three summary images again and hides the detail image that page "11" showed.
__main_imgcurrent.Visible = bool.Parse(("true").ToLower(cul));
__main_imgtoday.Visible = bool.Parse(("true").ToLower(cul));
__main_imgtomorrow.Visible = bool.Parse(("true").ToLower(cul));
__main_imgcurrentdetails.Visible = bool.Parse(("false").ToLower(cul));
// Restores the first button image from the current theme's buttons folder.
__main_btnquit.MyBitmap = (Other.GetBitmapFromString((this.b4pdir + "\\themes\\" + (((string[])this.var__main_ini)[0]) + "\\buttons\\" + (buttonImage=((string[])this.var__main_buttonimages)[0]))));
// The flag must be set back to "10" before __main_display, which chooses the page to draw from it.
var__main_flagdisplay = "10";
__main_display();
break;

case "12" : 
__main_imgcurrent.Visible = bool.Parse(("true").ToLower(cul));
__main_imgtoday.Visible = bool.Parse(("true").ToLower(cul));
__main_imgtomorrow.Visible = bool.Parse(("true").ToLower(cul));
// Page "12" shows four forecast images, which are hidden here instead of the current-details
// image.
__main_imgforecast1.Visible = bool.Parse(("false").ToLower(cul));
__main_imgforecast2.Visible = bool.Parse(("false").ToLower(cul));
__main_imgforecast3.Visible = bool.Parse(("false").ToLower(cul));
__main_imgforecast4.Visible = bool.Parse(("false").ToLower(cul));
__main_btnquit.MyBitmap = (Other.GetBitmapFromString((this.b4pdir + "\\themes\\" + (((string[])this.var__main_ini)[0]) + "\\buttons\\" + (buttonImage=((string[])this.var__main_buttonimages)[0]))));
var__main_flagdisplay = "10";
__main_display();
break;
default : 
break;
}
return "";
}catch (System.Exception __de) {
ShowError(__de, "__main_btnquit_click");return ""; }
}

private string __main_display(){
try {
// Flag values other than "10", "11" and "12" draw nothing.
switch (var__main_flagdisplay) {
case "10" : 
__main_setmainpage();
break;

case "11" : 
case "12" : 
__main_weatherdetails();
break;
default : 
break;
}
return "";
}catch (System.Exception __de) {
ShowError(__de, "__main_display");return ""; }
}

private string __main_mnucurrent_click(){
try {
// Delegates entirely to the today image's click handler.
__main_imgtoday_click();
return "";
}catch (System.Exception __de) {
ShowError(__de, "__main_mnucurrent_click");return ""; }
}

private string __main_drawfline(string var__main_x1,string var__main_y1,string var__main_x2,string var__main_y2,string var__main_cl,string var__main_bf){
try {
// Each coordinate is multiplied by var__main_scale, and an empty string counts as 0. For example,
// "10" with scale "1.5" gives "15". An empty scale therefore collapses every point to 0,0.
var__main_x1 = ((var__main_x1 == "" ? 0 : System.Convert.ToDouble(var__main_x1, cul)) * (var__main_scale == "" ? 0 : System.Convert.ToDouble(var__main_scale, cul))).ToString(cul);
var__main_y1 = ((var__main_y1 == "" ? 0 : System.Convert.ToDouble(var__main_y1, cul)) * (var__main_scale == "" ? 0 : System.Convert.ToDouble(var__main_scale, cul))).ToString(cul);
var__main_x2 = ((var__main_x2 == "" ? 0 : System.Convert.ToDouble(var__main_x2, cul)) * (var__main_scale == "" ? 0 : System.Convert.ToDouble(var__main_scale, cul))).ToString(cul);
var__main_y2 = ((var__main_y2 == "" ? 0 : System.Convert.ToDouble(var__main_y2, cul)) * (var__main_scale == "" ? 0 : System.Convert.ToDouble(var__main_scale, cul))).ToString(cul);
// The scaled values are parsed again and truncated by the int cast, so 15.75 becomes 15. The color
// text becomes a double, is cast to int and is read by Color.FromArgb as a packed 32-bit ARGB
// value.
__main_form1.line(__main_form1.graphics, (int)((var__main_x1 == "" ? 0 : System.Convert.ToDouble(var__main_x1, cul))), (int)((var__main_y1 == "" ? 0 : System.Convert.ToDouble(var__main_y1, cul))), (int)((var__main_x2 == "" ? 0 : System.Convert.ToDouble(var__main_x2, cul))), (int)((var__main_y2 == "" ? 0 : System.Convert.ToDouble(var__main_y2, cul))), System.Drawing.Color.FromArgb((int)(var__main_cl == "" ? 0 : System.Convert.ToDouble(var__main_cl, cul))), true, true);
return "";
}catch (System.Exception __de) {
ShowError(__de, "__main_drawfline");return ""; }
}

private string __main_frm3btnclose_click(){
string weatherUnits="";
string lvm="";
string refreshInterval="";
string windSpeedUnits="";
string datePattern="";
string httpTimeout="";
string check4Update="";
string language="";
string index="";
string themeDir="";
string errorLog="";
string locationValue="";
string refreshOnLoad="";
string weatherCode="";
string s2u="";
try {
// Runs before anything is written.
__main_updateglobalvariables();
// Passing false overwrites weather.ini instead of appending, and the file is written as ASCII.
this.htStreams.Add("_main_c1", new CStreamWriter((System.IO.Path.Combine(this.b4pdir, (this.b4pdir + "\\weather.ini"))), false, System.Text.Encoding.ASCII));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("themeDir=" + (themeDir=((string[])this.var__main_ini)[0]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("mainWeatherCode=" + (weatherCode=((string[])this.var__main_ini)[1]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("mainWeatherUnits=" + (weatherUnits=((string[])this.var__main_ini)[2]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("WindSpeedUnits=" + (windSpeedUnits=((string[])this.var__main_ini)[10]));
index = "0";
// The comparison is <=, so locations 0 through var__main_locationsnb inclusive are written. A
// count text of "2" writes Location0, Location1 and Location2.
while ((System.Convert.ToDouble((index == "")? 0: System.Convert.ToDouble(index, cul), cul) <= System.Convert.ToDouble((var__main_locationsnb == "")? 0: System.Convert.ToDouble(var__main_locationsnb, cul), cul))) {
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("Location" + index + "=" + (locationValue=((string[])this.var__main_location)[(int)((index == "")? 0: System.Convert.ToDouble(index, cul))]));
index = (System.Convert.ToDouble((index == "")? 0: System.Convert.ToDouble(index, cul), cul) + 1).ToString(cul);
}
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("refreshInterval=" + (refreshInterval=((string[])this.var__main_ini)[3]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("httpTimeout=" + (httpTimeout=((string[])this.var__main_ini)[4]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("Language=" + (language=((string[])this.var__main_ini)[5]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("errorLog=" + (errorLog=((string[])this.var__main_ini)[6]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("S2U=" + (s2u=((string[])this.var__main_ini)[7]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("LVM=" + (lvm=((string[])this.var__main_ini)[8]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("DateFormat=" + (datePattern=((string[])this.var__main_ini)[9]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("Check4Update=" + (check4Update=((string[])this.var__main_ini)[12]));
((System.IO.StreamWriter)this.htStreams["_main_c1"]).WriteLine("RefreshOnLoad=" + (refreshOnLoad=((string[])this.var__main_ini)[11]));
// The stream must be closed and the key removed before the reload below, because
// __main_loadthemeini adds "_main_c1" again.
if (this.htStreams.Contains("_main_c1")) {
((IStream)this.htStreams["_main_c1"]).Close();
this.htStreams.Remove("_main_c1");
System.GC.Collect();
}
// After saving, the settings form closes, the theme is reloaded, and __main_refreshweather is
// called with "0".
__main_form3.close();
__main_loadtheme();
__main_refreshweather("0");
return "";
}catch (System.Exception __de) {
ShowError(__de, "__main_frm3btnclose_click");return ""; }
}

private string __main_mnudefaultsettings_click(){
string aboutText="";
try {
// Hides and disables both top and bottom panels so that only the settings view stays active.
__main_pnltop.Visible = bool.Parse(("false").ToLower(cul));
__main_pnltop.Enabled = bool.Parse(("false").ToLower(cul));
__main_pnlbottom.Enabled = bool.Parse(("false").ToLower(cul));
__main_pnlbottom.Visible = bool.Parse(("false").ToLower(cul));
// Only this menu item is left checked; the locations and language items are cleared.
__main_mnudefaultsettings.Checked = bool.Parse(("true").ToLower(cul));
__main_mnulocations.Checked = bool.Parse(("false").ToLower(cul));
__main_mnulanguage.Checked = bool.Parse(("false").ToLower(cul));
__main_flb.TextAlignment((CEnhancedObject.GetControlStringOrRef("main", "lblAbout")), (int)__main_flb.alCenter);
// The about text is framed by line breaks: program name and version on one line, then entry 39 of
// var__main_text.
__main_lblabout.Text = ("\r\n" + var__main_programname + " " + var__main_programversion + "\r\n" + (aboutText=((string[])this.var__main_text)[39]) + "\r\n");
__main_pnlsearchlocations.Visible = bool.Parse(("false").ToLower(cul));
// Shows the close button, whose handler saves weather.ini, and hides the location save button that
// belongs to the locations view.
__main_frm3btnclose.Visible = bool.Parse(("true").ToLower(cul));
__main_btnlocationsave.Visible = bool.Parse(("false").ToLower(cul));
__main_editsettings();
return "";
}catch (System.Exception __de) {
ShowError(__de, "__main_mnudefaultsettings_click");return ""; }
}}
}
