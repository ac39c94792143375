/*
 * Draws the weather main page and publishes a summary of the same data to the registry. It sets
 * which image controls show, paints theme-coloured bars and boxes, writes the current conditions
 * and the today and tomorrow forecast text at fixed pixel positions, and loads condition icons.
 * Coordinates are kept as strings: MainPageNumber parses them with the shared culture, the
 * arithmetic is done in double, and MainPageText formats the result back for the drawing helpers.
 * MainPageItem reads the shared theme, ini, current-weather and forecast arrays, returning "" for
 * null entries. Icons resolve through the same three-step file fallback for all three image
 * controls.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Dbasic {
public partial class b4p {
 /// <summary>
 /// Returns "" in every path; the useful output is what it draws and writes. The whole layout is
 /// offset from var__main_top, which is reset to "0" below, and var__main_wscale widens the
 /// right-hand elements.
 /// </summary>
 string __main_setmainpage() {
string left = "", right = "", lineTop = "", lineBottom = "", edge = "", location = "", textFont = "", dateText = "", dateOffset = "", dayTitle = "", dayName = "", temperatures = "";
int errorStep = 0;
try {
// A nonzero err__main_setmainpage means this is the re-entry made by the catch block, so the
// locals saved there are restored first.
if (err__main_setmainpage > 0)
{left = localVars[0];right = localVars[1];lineTop = localVars[2];lineBottom = localVars[3];edge = localVars[4];location = localVars[5];textFont = localVars[6];dateText = localVars[7];dateOffset = localVars[8];dayTitle = localVars[9];dayName = localVars[10];temperatures = localVars[11];
// With errorStep 1, the re-entry clears the flag and returns at once, so an exception abandons the
// rest of the drawing instead of retrying it.
if (err__main_setmainpage == 1)
{err__main_setmainpage = 0;
return "";}
}
// Set before any drawing, so every exception from here on takes the recorded-error path in the
// catch block rather than ShowError.
errorStep = 1;
__main_imgcurrent.Visible = true;
__main_imgtoday.Visible = true;
__main_imgtomorrow.Visible = true;
__main_imgcurrentdetails.Visible = false;
__main_imgforecast1.Visible = false;
__main_imgforecast2.Visible = false;
__main_imgforecast3.Visible = false;
__main_imgforecast4.Visible = false;
var__main_top = "0";
left = "5";
right = "233";
__main_loadbackgroundimage();
// Three 2-pixel filled separator bands at y 68–70, 128–130 and 188–190, running from x 5 to 233
// plus the width scale; theme entry 5 supplies the colour.
__main_drawfline(left,
MainPageText(MainPageNumber(var__main_top) + 68),
MainPageText(MainPageNumber(right) + MainPageNumber(var__main_wscale)),
MainPageText(MainPageNumber(var__main_top) + 70),
MainPageItem(var__main_theme, 5), "BF");
__main_drawfline(left,
MainPageText(MainPageNumber(var__main_top) + 128),
MainPageText(MainPageNumber(right) + MainPageNumber(var__main_wscale)),
MainPageText(MainPageNumber(var__main_top) + 130),
MainPageItem(var__main_theme, 5), "BF");
__main_drawfline(left,
MainPageText(MainPageNumber(var__main_top) + 188),
MainPageText(MainPageNumber(right) + MainPageNumber(var__main_wscale)),
MainPageText(MainPageNumber(var__main_top) + 190),
MainPageItem(var__main_theme, 5), "BF");
// Theme entry 16 set to "1" draws filled squares behind the three condition images (54 pixels for
// the current one, 52 for today and tomorrow) and makes the images opaque; otherwise the images
// are made transparent. Each Transparent change is followed by Refresh.
if (LCompareEqual(MainPageItem(var__main_theme, 16), "1")){
left = "10";
__main_drawfline(left,
MainPageText(MainPageNumber(var__main_top) + 8),
MainPageText(MainPageNumber(left) + 54),
MainPageText(MainPageNumber(var__main_top) + 8 + 54),
MainPageItem(var__main_theme, 5), "BF");
// For example, a width scale of 20 puts both forecast squares at x 200–252, with rows at y 73–125
// and 133–185.
left = MainPageText(180 + MainPageNumber(var__main_wscale));
lineTop = MainPageText(MainPageNumber(var__main_top) + 73);
__main_drawfline(left,
lineTop,
MainPageText(MainPageNumber(left) + 52),
MainPageText(MainPageNumber(lineTop) + 52),
MainPageItem(var__main_theme, 5), "BF");
lineTop = MainPageText(MainPageNumber(var__main_top) + 133);
__main_drawfline(left,
lineTop,
MainPageText(MainPageNumber(left) + 52),
MainPageText(MainPageNumber(lineTop) + 52),
MainPageItem(var__main_theme, 5), "BF");
__main_imgcurrent.Transparent = false;
__main_imgcurrent.Refresh();
__main_imgtoday.Transparent = false;
__main_imgtoday.Refresh();
__main_imgtomorrow.Transparent = false;
__main_imgtomorrow.Refresh();
}else {
__main_imgcurrent.Transparent = true;
__main_imgcurrent.Refresh();
__main_imgtoday.Transparent = true;
__main_imgtoday.Refresh();
__main_imgtomorrow.Transparent = true;
__main_imgtomorrow.Refresh();
};
// Orientation flag "1" adds a 2-pixel vertical band at x 240–242 from y 5 to 190.
if (LCompareEqual(var__main_flagorientation, "1")){
edge = "240";
lineBottom = MainPageText(MainPageNumber(var__main_top) + 5);
__main_drawfline(edge,
lineBottom,
MainPageText(MainPageNumber(edge) + 2),
MainPageText(MainPageNumber(lineBottom) + 185),
MainPageItem(var__main_theme, 5), "BF");
};
// Ini entry 7 selects the "UserWeather" registry string: "1" writes current conditions, "2" writes
// the first forecast row. For example, code 28, temperature 20, unit C and text Cloudy give
// "C|28|20°C - Cloudy".
if (LCompareEqual(MainPageItem(var__main_ini, 7), "1")){
__main_reg.CreateSubKey("", var__main_sukey);
__main_reg.SetStringValue(var__main_sukey, "UserWeather",
"C|" + MainPageItem(var__main_weathercurrent, 19) + "|" + MainPageItem(var__main_weathercurrent, 20) + "°" + MainPageItem(var__main_weathercurrent, 5) + " - " + MainPageItem(var__main_weathercurrent, 18));
};
if (LCompareEqual(MainPageItem(var__main_ini, 7), "2")){
__main_reg.SetStringValue(var__main_sukey, "UserWeather",
"C|" + MainPageItem(var__main_weatherforecast, 0, 5) + "|" + MainPageItem(var__main_weatherforecast, 0, 3) + "°" + MainPageItem(var__main_weathercurrent, 5) + " / " + MainPageItem(var__main_weatherforecast, 0, 2) + "°" + MainPageItem(var__main_weathercurrent, 5) + " - " + MainPageItem(var__main_weatherforecast, 0, 4));
};
// Ini entry 8 does the same for "DisplayString" under the other key, without the code prefix.
if (LCompareEqual(MainPageItem(var__main_ini, 8), "1")){
__main_reg.CreateSubKey("", var__main_lvmkey);
__main_reg.SetStringValue(var__main_lvmkey, "DisplayString",
MainPageItem(var__main_weathercurrent, 20) + "°" + MainPageItem(var__main_weathercurrent, 5) + " - " + MainPageItem(var__main_weathercurrent, 18));
};
if (LCompareEqual(MainPageItem(var__main_ini, 8), "2")){
__main_reg.SetStringValue(var__main_lvmkey, "DisplayString",
MainPageItem(var__main_weatherforecast, 0, 3) + "°" + MainPageItem(var__main_weathercurrent, 5) + " / " + MainPageItem(var__main_weatherforecast, 0, 2) + "°" + MainPageItem(var__main_weathercurrent, 5) + " - " + MainPageItem(var__main_weatherforecast, 0, 4));
};
// Code 3200 is handled apart because MainPageConditionImage would use it directly as an array
// index; here the file name is built as "3200." plus the extension taken from condition-image
// entry 1.
if (LCompareEqual(MainPageItem(var__main_weathercurrent, 19), "3200")){
var__main_txt = MainPageImageExtension();
string path = MainPageConditionPath("3200." + var__main_txt);
if (File.Exists(Path.Combine(b4pdir, path))){
__main_imgcurrent.MyBitmap = Other.GetBitmapFromString(path);
}else {
__main_imgcurrent.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\default\\conditions\\3200.gif");
};
}else {
// Any other code selects its file name from the condition-image array; if that theme file is
// absent, the default theme's 3200.gif is loaded instead.
string path = MainPageConditionPath(MainPageConditionImage(MainPageItem(var__main_weathercurrent, 19)));
if (File.Exists(Path.Combine(b4pdir, path))){
__main_imgcurrent.MyBitmap = Other.GetBitmapFromString(path);
}else {
__main_imgcurrent.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\default\\conditions\\3200.gif");
};
};
// The current temperature and unit are drawn in the big font, right-aligned at x 235 plus the
// width scale.
var__main_txt = MainPageItem(var__main_weathercurrent, 20) + "° " + MainPageItem(var__main_weathercurrent, 5);
left = "235";
__main_font1.Size = 16;
__main_drw.Font = __main_font1.Value;
__main_drawtext(var__main_txt,
var__main_bigfont,
MainPageText(MainPageNumber(left) + MainPageNumber(var__main_wscale)),
var__main_top,
MainPageItem(var__main_theme, 1), "0", var__main_cright, "0");
var__main_txt = MainPageItem(var__main_weathercurrent, 2);
__main_font1.Size = 12;
__main_drw.Font = __main_font1.Value;
// When current entry 3 is empty, the location falls back to entries 2 and 4; otherwise it uses
// entries 2 and 3.
if (LCompareEqual(MainPageItem(var__main_weathercurrent, 3), "")){
var__main_txt = MainPageItem(var__main_weathercurrent, 4);
location = MainPageItem(var__main_weathercurrent, 2) + ", " + MainPageItem(var__main_weathercurrent, 4);
}else {
var__main_txt = MainPageItem(var__main_weathercurrent, 3) + ", " + MainPageItem(var__main_weathercurrent, 4);
location = MainPageItem(var__main_weathercurrent, 2) + ", " + MainPageItem(var__main_weathercurrent, 3);
};
// Location strings of 22 characters or more switch to the normal font so they fit; 21 or fewer use
// the title font.
if (location.Length > 21){
textFont = var__main_normalfont;
}else {
textFont = var__main_titlefont;
};
__main_drawtext(location,
textFont,
MainPageText(MainPageNumber(left) + MainPageNumber(var__main_wscale)),
"27",
MainPageItem(var__main_theme, 1), "0", var__main_cright, "0");
__main_drawtext(MainPageItem(var__main_weathercurrent, 18),
var__main_messagefont,
MainPageText(MainPageNumber(left) + MainPageNumber(var__main_wscale)),
"50",
MainPageItem(var__main_theme, 1), "0", var__main_cright, "0");
// Today block: the title and date sit on y 72, the day name and temperatures on y 90, and the
// forecast text on y 108.
left = "10";
lineTop = MainPageText(MainPageNumber(var__main_top) + 59);
lineBottom = MainPageText(MainPageNumber(lineTop) + 13);
dateText = __main_fixyahoodate(MainPageItem(var__main_weatherforecast, 0, 1));
dayTitle = MainPageItem(var__main_text, 6);
// Dates of exactly 8 characters shift 8 pixels right. For example, with width scale 0 the date
// lands at x 10+90+8 = 108; an odd scale adds a half pixel, which MainPageText formats as ".5".
if (dateText.Length == 8){
dateOffset = "8";
}else {
dateOffset = "0";
};
__main_drawtext(dayTitle,
var__main_titlefont,
left,
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
__main_drawtext(dateText,
var__main_headingfont,
MainPageText(MainPageNumber(left) + 90 + MainPageNumber(dateOffset) + MainPageNumber(var__main_wscale) / 2),
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
// Offset from lineTop: 59+31 gives 90, the same 18-pixel step the tomorrow block takes from its
// own title row.
lineBottom = MainPageText(MainPageNumber(lineTop) + 31);
dayName = MainPageItem(var__main_weatherforecast, 0, 0);
temperatures = MainPageItem(var__main_weatherforecast, 0, 3) + "° / " + MainPageItem(var__main_weatherforecast, 0, 2) + "°";
__main_drawtext(dayName,
var__main_headingfont,
left,
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
__main_drawtext(temperatures,
var__main_headingfont,
MainPageText(MainPageNumber(left) + 100 + MainPageNumber(var__main_wscale) / 2),
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
lineBottom = MainPageText(MainPageNumber(lineBottom) + 18);
__main_drawtext(MainPageItem(var__main_weatherforecast, 0, 4),
var__main_normalfont,
left,
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
MainPageShowForecastImage(__main_imgtoday, MainPageItem(var__main_weatherforecast, 0, 5));
// Tomorrow block: the same layout 58 pixels lower, with the title at y 134, the name and
// temperatures at 152, and the text at 170. Here the title uses the heading font and the day name
// the title font.
left = "10";
lineTop = MainPageText(MainPageNumber(var__main_top) + 117);
lineBottom = MainPageText(MainPageNumber(lineTop) + 17);
dateText = __main_fixyahoodate(MainPageItem(var__main_weatherforecast, 1, 1));
if (dateText.Length == 8){
dateOffset = "8";
}else {
dateOffset = "0";
};
dayTitle = MainPageItem(var__main_text, 7);
__main_drawtext(dayTitle,
var__main_headingfont,
left,
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
__main_drawtext(dateText,
var__main_headingfont,
MainPageText(MainPageNumber(left) + MainPageNumber(dateOffset) + 90 + MainPageNumber(var__main_wscale) / 2),
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
lineBottom = MainPageText(MainPageNumber(lineBottom) + 18);
dayName = MainPageItem(var__main_weatherforecast, 1, 0);
temperatures = MainPageItem(var__main_weatherforecast, 1, 3) + "° / " + MainPageItem(var__main_weatherforecast, 1, 2) + "°";
__main_drawtext(dayName,
var__main_titlefont,
left,
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
__main_drawtext(temperatures,
var__main_headingfont,
MainPageText(MainPageNumber(left) + 100 + MainPageNumber(var__main_wscale) / 2),
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
lineBottom = MainPageText(MainPageNumber(lineBottom) + 18);
__main_drawtext(MainPageItem(var__main_weatherforecast, 1, 4),
var__main_normalfont,
left,
lineBottom,
MainPageItem(var__main_theme, 1), "0", var__main_cleft, "0");
MainPageShowForecastImage(__main_imgtomorrow, MainPageItem(var__main_weatherforecast, 1, 5));
// var__main_txt is reused here for the retrieval-date comment, so whatever earlier steps left in
// it is overwritten.
var__main_txt = __main_retreiveweatherdate("0");
__main_drawcomment(var__main_txt);
((Control)__main_form1).Refresh();
}catch(Exception ex){
// errorStep is always 1 here once drawing has begun. The error is kept in lastError, the locals
// are saved in declaration order to match the restore block, and the recursive call returns "".
if (errorStep > 0){
lastError = ex;err__main_setmainpage = errorStep;localVars = new String[]{left,right,lineTop,lineBottom,edge,location,textFont,dateText,dateOffset,dayTitle,dayName,temperatures};
return __main_setmainpage();}
ShowError(ex, "__main_setmainpage");
}
return "";
}

 /// <summary>
 /// Casts to a one-dimensional string array. A wrong type or an out-of-range index throws; a null
 /// entry becomes "".
 /// </summary>
 static string MainPageItem(object values, int index) {
string value = ((String[])values)[index];
return value == null ? "" : value;
}

 /// <summary>
 /// Indexes the forecast grid as [row, column]. Row 0 is today and row 1 is tomorrow; columns 0–5
 /// are used for the day name, date, the two temperatures, text and condition code.
 /// </summary>
 static string MainPageItem(object values, int row, int column) {
string value = ((String[,])values)[row, column];
return value == null ? "" : value;
}

 /// <summary>
 /// An empty string counts as 0. Any other non-numeric text throws a FormatException, which in the
 /// page method ends the drawing through the error path.
 /// </summary>
 double MainPageNumber(string value) {
return value == "" ? 0 : Double.Parse(value, cul);
}

 /// <summary>
 /// Formats with the same culture that MainPageNumber parses with, so values survive the round
 /// trip.
 /// </summary>
 string MainPageText(double value) {
return value.ToString(cul);
}

 /// <summary>
 /// Passes a start of Length-3 and a count of 3 from condition-image entry 1. For "a.gif" that is
 /// start 2, count 3.
 /// </summary>
 string MainPageImageExtension() {
string image = MainPageItem(var__main_weatherconditionimages, 1);
return Other.SubString(image, image.Length - 3, 3);
}

 /// <summary>
 /// The code is parsed, truncated to int and used as an array index, so 3200 or any code beyond the
 /// array length would throw.
 /// </summary>
 string MainPageConditionImage(string code) {
return MainPageItem(var__main_weatherconditionimages, (int)MainPageNumber(code));
}

 /// <summary>
 /// Builds the path b4pdir\themes\&lt;ini entry 0&gt;\conditions\&lt;fileName&gt;, so ini entry 0
 /// selects the theme folder.
 /// </summary>
 string MainPageConditionPath(string fileName) {
return b4pdir + "\\themes\\" + MainPageItem(var__main_ini, 0) + "\\conditions\\" + fileName;
}

 /// <summary>
 /// Falls back in order: the code's own image in the current theme, then the theme's 3200 image,
 /// then the default theme's 3200.gif.
 /// </summary>
 void MainPageShowForecastImage(EnhancedControls.CEnhancedImageButton button, string code) {
string path = MainPageConditionPath(MainPageConditionImage(code));
if (File.Exists(Path.Combine(b4pdir, path))){
button.MyBitmap = Other.GetBitmapFromString(path);
}else {
// Writes the extension into the shared var__main_txt as a side effect.
var__main_txt = MainPageImageExtension();
path = MainPageConditionPath("3200." + var__main_txt);
if (File.Exists(Path.Combine(b4pdir, path))){
button.MyBitmap = Other.GetBitmapFromString(path);
}else {
button.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\default\\conditions\\3200.gif");
};
};
}
}
}
