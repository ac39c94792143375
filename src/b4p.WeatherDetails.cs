/*
 * Draws the weather details screen for one of two display modes, both of which show location text.
 * It first hides every weather image, sets the quit button bitmap and background, and draws a
 * divider line. It then writes the location block, whose layout depends on the orientation flag.
 * Mode "11" lays out current conditions from the current-weather array and forecast row 0. Mode
 * "12" lays out four forecast tiles from forecast rows 1 to 4. Coordinates and font sizes travel
 * as strings, are parsed with the culture in cul, and an empty top or width-scale string counts as
 * 0.
 */
using System;

namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Always returns an empty string, whether drawing finishes or fails; callers get no
        /// success signal from the return value.
        /// </summary>
        private string __main_weatherdetails()
        {
            // Any exception here, such as a bad number format, an index out of range or an
            // unreadable image, jumps to the catch below and leaves the screen partly drawn.
            try
            {
//   hide all images
 __main_imgcurrent.Visible = bool.Parse("false".ToLower(cul));
 // Hides all eight images first, so only the set for the chosen mode becomes visible again; a
 // display flag other than "11" or "12" leaves them all hidden.
 __main_imgtoday.Visible = bool.Parse("false".ToLower(cul));
 __main_imgtomorrow.Visible = bool.Parse("false".ToLower(cul));
 __main_imgcurrentdetails.Visible = bool.Parse("false".ToLower(cul));
 __main_imgforecast1.Visible = bool.Parse("false".ToLower(cul));
 __main_imgforecast2.Visible = bool.Parse("false".ToLower(cul));
 __main_imgforecast3.Visible = bool.Parse("false".ToLower(cul));
 __main_imgforecast4.Visible = bool.Parse("false".ToLower(cul));
//   act on quit button
 if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\buttons\\" + ((string[])var__main_buttonimages)[3])).ToString(cul).ToLower(cul)=="true")
 {
     // The existence test and the load both use button image 3, the back picture.
     __main_btnquit.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\buttons\\" + ((string[])var__main_buttonimages)[3]);
 }
//   load background image
 __main_loadbackgroundimage();
//   draw horz line
 __main_drawfline("5",((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 189d).ToString(cul),(233d + (var__main_wscale==""?0d : double.Parse(var__main_wscale, cul))).ToString(cul),((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 191d).ToString(cul), ((string[])var__main_theme)[5] ?? "","BF");
//   show text weather location
 if (LCompareEqual(var__main_flagorientation,"0"))
 {
//   writes location and region, then coordinates
     var__main_txt = ((((string[])var__main_weathercurrent)[2] ?? "")  + ", "  + (((string[])var__main_weathercurrent)[3] ?? ""));
     // Location and region longer than 40 characters push the country onto its own line; shorter
     // ones keep it on the same line after a space.
     if (var__main_txt.Length>40){
         var__main_txt+="\r\n";
     }
     else{
         var__main_txt+=" ";
     }
     // Adds the country from index 4, then a blank line and the coordinates from indices 0 and 1,
     // with degree signs.
     var__main_txt = (var__main_txt + (((string[])var__main_weathercurrent)[4] ?? "") + "\r\n\r\nlat: " + (((string[])var__main_weathercurrent)[0] ?? "") + "° long: " + (((string[])var__main_weathercurrent)[1] ?? "") + "°");
     __main_drawcomment(var__main_txt);
 }
 else
 {
//   show text weather location area
     string lineLeft=("240");
     // Draws a 2-pixel-wide vertical bar at x 240 to 242 that separates the location column. With
     // top "0" and wscale "0" it runs from y 5 to 190, and a wider scale makes it longer.
     string lineTop=((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 5d).ToString(cul);
     __main_drawfline(lineLeft,lineTop,((lineLeft==""?0d : double.Parse(lineLeft, cul)) + 2d).ToString(cul),(((lineTop==""?0d : double.Parse(lineTop, cul)) + 185d + (var__main_wscale==""?0d : double.Parse(var__main_wscale, cul)))).ToString(cul), ((string[])var__main_theme)[5] ?? "","BF");
//   writes location, split over two lines if too long
     var__main_txt= ((((string[])var__main_weathercurrent)[2] ?? ""));
     // Only names longer than 10 characters are split. With no space, "Wolverhampton" becomes
     // "Wolverhamp-", a line break, then "ton". With a space, "New York City" breaks at the first
     // space into "New" and "York City", and the space itself is dropped.
     if (var__main_txt.Length>10){
     string spaceIndex=var__main_txt.IndexOf(" ",0).ToString(cul);
         if (LCompareEqual(spaceIndex,(-1).ToString(cul))){
       spaceIndex="10";
       var__main_txt= Other.SubString(var__main_txt,0,(int) (spaceIndex==""?0d : double.Parse(spaceIndex, cul))) + "-\r\n" + Other.SubString(var__main_txt,(int) (spaceIndex==""?0d : double.Parse(spaceIndex, cul)),(int) (var__main_txt.Length - (spaceIndex==""?0d : double.Parse(spaceIndex, cul)))) + "\r\n";
         }else{
       var__main_txt= Other.SubString(var__main_txt,0,(int)(spaceIndex==""?0d : double.Parse(spaceIndex, cul))) + "\r\n" + Other.SubString(var__main_txt,(int) (((spaceIndex==""?0d : double.Parse(spaceIndex, cul)) + 1d)),(int) (var__main_txt.Length - (spaceIndex==""?0d : double.Parse(spaceIndex, cul)) - 1d)) + "\r\n";
         }
     }else{
       // Short names still get a trailing line break, so the region and country always start on
       // the next line.
       var__main_txt+="\r\n";
     }
     // With an empty region, only the country from index 4 is shown; otherwise the line is "region
     // / country".
     if (LCompareEqual((((string[])var__main_weathercurrent)[3] ?? ""),"")){
       var__main_txt=(var__main_txt + (((string[])var__main_weathercurrent)[4] ?? "") + "\r\n\r\n");
     }else{
       var__main_txt=(var__main_txt + (((string[])var__main_weathercurrent)[3] ?? "") + " / " + (((string[])var__main_weathercurrent)[4] ?? "") + "\r\n\r\n");
     }
     // Latitude and longitude go on separate lines here, unlike the single line used by the other
     // orientation.
     var__main_txt=(var__main_txt + "lat: " + (((string[])var__main_weathercurrent)[0] ?? "") + "°\r\n");
     var__main_txt=(var__main_txt + "long:" + (((string[])var__main_weathercurrent)[1] ?? "") + "°");
     __main_drawcomment(var__main_txt);
 }
//   act on current details
 if (LCompareEqual(var__main_flagdisplay, "11"))
 {
     // The current-details image is shown before the text is drawn; it gets its bitmap further
     // down.
     __main_imgcurrentdetails.Visible = bool.Parse("true".ToLower(cul));
     // Draws a horizontal band from y top+68 to top+70 that separates the headline rows from the
     // detail table below.
     __main_drawfline("5",((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 68d).ToString(cul),(233d + (var__main_wscale==""?0d : double.Parse(var__main_wscale, cul))).ToString(cul),((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 70d).ToString(cul), ((string[])var__main_theme)[5] ?? "","BF");
     string left=("50");
     // Headline row at top+10: index 20 of the current data with the unit from index 5, in the big
     // font at x 50.
     string row=((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 10d).ToString(cul);
//   current temperature
     var__main_txt=((((string[])var__main_weathercurrent)[20] ?? "") + "° " + (((string[])var__main_weathercurrent)[5] ?? ""));
     __main_drawtext(var__main_txt,var__main_bigfont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     left="130";
     // Forecast row 0, columns 3 and 2, go in parentheses as "(a°/b°)" beside the headline, at x
     // 130.
     var__main_txt="(" + (((string[,])var__main_weatherforecast)[0, 3] ?? "") + "°/" + (((string[,])var__main_weatherforecast)[0, 2] ?? "") + "°)";
     __main_drawtext(var__main_txt,var__main_titlefont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   second table
//   adjust top to show wind chill
     row=((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 37d).ToString(cul);
     // At top+37, the caption from text index 22 is drawn at x 130 and the value from current
     // index 9 at x 190, reusing the temperature unit from index 5.
     var__main_txt=(((string[])var__main_text)[22] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     left="190";
     var__main_txt= ((((string[])var__main_weathercurrent)[9] ?? "") + "° " + (((string[])var__main_weathercurrent)[5] ?? ""));
     __main_drawtext(var__main_txt,var__main_messagefont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   adjust top to show forecast
     left="5";
     // Forecast row 0 column 4 goes at x 5 on row top+48, just above the divider band.
     row=((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 48d).ToString(cul);
     var__main_txt=(((string[,])var__main_weatherforecast)[0, 4] ?? "");
     __main_drawtext(var__main_txt,var__main_titlefont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   Pressure State
     string pressureTrend = "";
     // An empty field counts as steady; any code other than "", 0, 1 or 2 leaves the trend
     // text empty and shows "()".
     switch ((((string[])var__main_weathercurrent)[15] ?? ""))
     {
         case "":
         case "0":  pressureTrend = "steady"; break;
         case "1":  pressureTrend = "rising"; break;
         case "2":  pressureTrend = "falling"; break;
     }
//   third table
     string compass = "";
     // Wind degrees from index 10 choose a compass label from text indices 31 to 38. The exact
     // strings "0", "90", "180", "270" and "360" match the cardinal labels, with "360" reusing
     // index 31 like "0". Values strictly between them pick the in-between labels. A string like
     // "90.0", or anything at 360 or above other than "360", matches no case and leaves the label
     // empty.
     string degrees = ((string[])var__main_weathercurrent)[10] ?? "";
     if (LCompareEqual(degrees,"0"))
     {
       compass=(((string[])var__main_text)[31] ?? "");
     }
     // An empty degree field parses as 0, which matches no range, so the label stays empty.
     // Non-numeric text throws and goes to the catch.
     double degreesValue = double.Parse(degrees==""?"0":degrees, cul);
     if (degreesValue>0d && degreesValue<90d){
       compass=(((string[])var__main_text)[32] ?? "");
     }
     if (LCompareEqual(degrees,"90"))
     {
       compass=(((string[])var__main_text)[33] ?? "");
     }
     if (degreesValue>90d && degreesValue<180d){
       compass=(((string[])var__main_text)[34] ?? "");
     }
     if (LCompareEqual(degrees,"180"))
     {
       compass=(((string[])var__main_text)[35] ?? "");
     }
     if (degreesValue>180d && degreesValue<270d){
       compass=(((string[])var__main_text)[36] ?? "");
     }
     if (LCompareEqual(degrees,"270"))
     {
       compass=(((string[])var__main_text)[37] ?? "");
     }
     if (degreesValue>270d && degreesValue<360d){
       compass=(((string[])var__main_text)[38] ?? "");
     }
     if (LCompareEqual(degrees,"360"))
     {
       compass=(((string[])var__main_text)[31] ?? "");
     }
//   draw area left
//   row 1 pressure
     left="5";
     // Column positions for the table: captions at 5 and 130, values at 80 and 180.
     string valueLeft=("80");
     string labelRight=("130");
     string valueRight=("180");
     // The first table row sits at top+82. Each later row adds 19 pixels, except sunset, which
     // adds 20.
     row=((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 77d).ToString(cul);
     var__main_txt=(((string[])var__main_text)[27] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     // The pressure value comes from index 14 and its unit from index 7, followed by the trend
     // word chosen above in parentheses.
     var__main_txt=(((string[])var__main_weathercurrent)[14] ?? "") + " " + (((string[])var__main_weathercurrent)[7] ?? "") + " (" + pressureTrend + ")";
     __main_drawtext(var__main_txt,var__main_messagefont,valueLeft,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   row 2 humidity
     string rowTop=(((row==""?0d : double.Parse(row, cul)) + 19d)).ToString(cul);
                 // This is the second row, at top+101. Humidity goes on the left and visibility on
                 // the right, both on the same rowTop.
                 var__main_txt=(((string[])var__main_text)[26] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
                 var__main_txt=(((string[])var__main_weathercurrent)[12] ?? "") + "% ";
     __main_drawtext(var__main_txt,var__main_messagefont,valueLeft,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//  right column
//   row 3 visibility
     var__main_txt=(((string[])var__main_text)[28] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,labelRight,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     // The visibility value comes from index 13 and its unit from index 6.
     var__main_txt= ((((string[])var__main_weathercurrent)[13] ?? "") + " " + (((string[])var__main_weathercurrent)[6] ?? ""));
     __main_drawtext(var__main_txt,var__main_messagefont,valueRight,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   row 4 wind direction and speed
     rowTop=(((rowTop==""?0d : double.Parse(rowTop, cul)) + 19d)).ToString(cul);
     // Each later row reassigns rowTop from its own previous value, so inserting a row here shifts
     // every row below it.
     var__main_txt=(((string[])var__main_text)[25] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
                 // The compass label is drawn under the wind direction caption at index 25, and the
                 // reading under index 24 goes in the right column; keep the text indices and
                 // values paired if rows are reordered.
                 var__main_txt=compass;
     __main_drawtext(var__main_txt,var__main_messagefont,valueLeft,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
                 var__main_txt=(((string[])var__main_text)[24] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,labelRight,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     // Wind speed comes from index 11 and its unit from index 8.
     var__main_txt=((((string[])var__main_weathercurrent)[11] ?? "") + " " + (((string[])var__main_weathercurrent)[8] ?? ""));
     // With a unit of exactly "km/h", the speed text is drawn 10 pixels further left, at x 170
     // instead of 180.
     if (LCompareEqual((((string[])var__main_weathercurrent)[8] ?? ""),"km/h")){
       __main_drawtext(var__main_txt,var__main_messagefont,((valueRight==""?0d : double.Parse(valueRight, cul)) - 10d).ToString(cul),rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     }else{
       __main_drawtext(var__main_txt,var__main_messagefont,valueRight,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     }
//   row 5 sunrise
     valueLeft="120";
     // The value column moves to x 120 for the sunrise, sunset and update rows. Sunrise comes from
     // index 16 and sunset from index 17.
     rowTop=(((rowTop==""?0d : double.Parse(rowTop, cul)) + 19d)).ToString(cul);
     var__main_txt=(((string[])var__main_text)[29] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=  (((string[])var__main_weathercurrent)[16] ?? "");
     __main_drawtext(var__main_txt,var__main_messagefont,valueLeft,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   row 6 sunset
     rowTop=(((rowTop==""?0d : double.Parse(rowTop, cul)) + 20d)).ToString(cul);
     var__main_txt=(((string[])var__main_text)[30] ?? "") + ":";
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=  (((string[])var__main_weathercurrent)[17] ?? "");
     __main_drawtext(var__main_txt,var__main_messagefont,valueLeft,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   row 7 weather update
     rowTop=(((rowTop==""?0d : double.Parse(rowTop, cul)) + 19d)).ToString(cul);
     // The final row shows the text returned by the weather date helper with argument "1", at the
     // left margin.
     var__main_txt=  __main_retreiveweatherdate("1");
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowTop,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     __main_imgcurrentdetails.Visible = bool.Parse("true".ToLower(cul));
     // Forecast row 0 column 5 is parsed as a number and truncated to an index into the detail
     // image names; an empty value selects index 0.
     string imageIndex = ((string[,])var__main_weatherforecast)[0, 5] ?? "";
     string imageFile = ((string[])var__main_weatherdetailimages)[(int)double.Parse(imageIndex==""?"0":imageIndex, cul)] ?? "";
     // The bitmap is replaced only when the file exists in the current theme's details folder, so
     // a missing file keeps the earlier bitmap.
     if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\details\\" + imageFile)).ToString(cul).ToLower(cul)=="true")
     {
         __main_imgcurrentdetails.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\details\\" + imageFile);
     }
 }
 else if (LCompareEqual(var__main_flagdisplay,"12"))
 {
//   act on forecast details
     __main_imgforecast1.Visible = bool.Parse("true".ToLower(cul));
     // The four tile images are loaded without an existence check. A missing file or an
     // out-of-range image index ends up in the catch and its log entry.
     __main_imgforecast2.Visible = bool.Parse("true".ToLower(cul));
     __main_imgforecast3.Visible = bool.Parse("true".ToLower(cul));
     __main_imgforecast4.Visible = bool.Parse("true".ToLower(cul));
     // Tiles 1 to 4 take their image index from column 5 of forecast rows 1 to 4, in the same way
     // as the current-details image.
     string imageIndex = ((string[,])var__main_weatherforecast)[1, 5] ?? "";
     __main_imgforecast1.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\details\\" + ((string[])var__main_weatherdetailimages)[(int)double.Parse(imageIndex==""?"0":imageIndex, cul)]);
     imageIndex = ((string[,])var__main_weatherforecast)[2, 5] ?? "";
     __main_imgforecast2.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\details\\" + ((string[])var__main_weatherdetailimages)[(int)double.Parse(imageIndex==""?"0":imageIndex, cul)]);
     imageIndex = ((string[,])var__main_weatherforecast)[3, 5] ?? "";
     __main_imgforecast3.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\details\\" + ((string[])var__main_weatherdetailimages)[(int)double.Parse(imageIndex==""?"0":imageIndex, cul)]);
     imageIndex = ((string[,])var__main_weatherforecast)[4, 5] ?? "";
     __main_imgforecast4.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\themes\\" + ((string[])var__main_ini)[0] + "\\details\\" + ((string[])var__main_weatherdetailimages)[(int)double.Parse(imageIndex==""?"0":imageIndex, cul)]);
//   first table
//   title row
     string left="5";
     // Here the title row uses the top string itself, not a parsed number.
     string row=var__main_top;
//   write subtitle
//   detect width of message
     var__main_txt=(((string[])var__main_text)[56] ?? "") + ": " + (((string[])var__main_weathercurrent)[2] ?? "");
     // The title is measured with font 1 at size 11. If it is wider than 230 pixels, the caption
     // from text index 56 is dropped and only the location is drawn.
     __main_font1.Size = 11;
     __main_drw.Font = __main_font1.Value;
     if(__main_drw.StringWidth(var__main_txt)>230){
     var__main_txt=(((string[])var__main_weathercurrent)[2] ?? "");
     }
     __main_drawtext(var__main_txt,var__main_headingfont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   heading row
     left="45";
     // The right column starts at 170 plus half the width scale; a wscale of "40" gives x 190.
     string right=(170d + (var__main_wscale==""?0d : double.Parse(var__main_wscale, cul)) / 2d).ToString(cul);
     row=(((var__main_top==""?0d : double.Parse(var__main_top, cul)) + 30d)).ToString(cul);
     // The upper pair of tiles shows forecast rows 1 and 2 as "column 3° / column 2°" at top+30.
     // The lower pair shows rows 3 and 4 at 85 pixels below.
     var__main_txt=(((string[,])var__main_weatherforecast)[1, 3] ?? "") + "° / " + (((string[,])var__main_weatherforecast)[1, 2] ?? "") + "°";
     __main_drawtext(var__main_txt,var__main_headingfont,left,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=(((string[,])var__main_weatherforecast)[2, 3] ?? "") + "° / " + (((string[,])var__main_weatherforecast)[2, 2] ?? "") + "°";
     __main_drawtext(var__main_txt,var__main_headingfont,right,row,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//     adjust top
     string rowNext=(((row==""?0d : double.Parse(row, cul)) + 85d)).ToString(cul);
     var__main_txt=(((string[,])var__main_weatherforecast)[3, 3] ?? "") + "° / " + (((string[,])var__main_weatherforecast)[3, 2] ?? "") + "°";
     __main_drawtext(var__main_txt,var__main_headingfont,left,rowNext,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=(((string[,])var__main_weatherforecast)[4, 3] ?? "") + "° / " + (((string[,])var__main_weatherforecast)[4, 2] ?? "") + "°";
     __main_drawtext(var__main_txt,var__main_headingfont,right,rowNext,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
//   draw date and conditions
     left="5";
     // Dates use a nearer right column: 130 plus half the width scale. They sit at top+60 for the
     // upper tiles and top+145 for the lower ones.
     right=(130d + (var__main_wscale==""?0d : double.Parse(var__main_wscale, cul)) / 2d).ToString(cul);
     rowNext=(((row==""?0d : double.Parse(row, cul)) + 30d)).ToString(cul);
     // The day name from column 0 is joined to the date in column 1, which first passes through
     // the date-fixing helper.
     var__main_txt=(((string[,])var__main_weatherforecast)[1, 0] ?? "") + ", " + __main_fixyahoodate(((string[,])var__main_weatherforecast)[1, 1] ?? "");
     // Dates use the message font size minus 2; a message font of "10" gives "8".
     __main_drawtext(var__main_txt,((var__main_messagefont==""?0d : double.Parse(var__main_messagefont, cul)) - 2d).ToString(cul),left,rowNext,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=(((string[,])var__main_weatherforecast)[2, 0] ?? "") + ", " + __main_fixyahoodate(((string[,])var__main_weatherforecast)[2, 1] ?? "");
     __main_drawtext(var__main_txt,((var__main_messagefont==""?0d : double.Parse(var__main_messagefont, cul)) - 2d).ToString(cul),right,rowNext,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     string rowLower=(((rowNext==""?0d : double.Parse(rowNext, cul)) + 85d)).ToString(cul);
     var__main_txt=(((string[,])var__main_weatherforecast)[3, 0] ?? "") + ", " + __main_fixyahoodate(((string[,])var__main_weatherforecast)[3, 1] ?? "");
     __main_drawtext(var__main_txt,((var__main_messagefont==""?0d : double.Parse(var__main_messagefont, cul)) - 2d).ToString(cul),left,rowLower,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=(((string[,])var__main_weatherforecast)[4, 0] ?? "") + ", " + __main_fixyahoodate(((string[,])var__main_weatherforecast)[4, 1] ?? "");
     __main_drawtext(var__main_txt,((var__main_messagefont==""?0d : double.Parse(var__main_messagefont, cul)) - 2d).ToString(cul),right,rowLower,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     // Condition lines go 14 pixels under their dates, at top+74 and top+159.
     rowNext=(((rowNext==""?0d : double.Parse(rowNext, cul)) + 14d)).ToString(cul);
     // Condition text is measured at font size 9 and split so it fits beside the icon in each
     // half-width column.
     string conditionFontSize="9";
     // The trim helper gets the raw condition from column 4 and the size string "9", and returns
     // the text that is then drawn.
     var__main_txt=__main_trimweathercondition(((string[,])var__main_weatherforecast)[1, 4] ?? "",conditionFontSize);
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowNext,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=__main_trimweathercondition(((string[,])var__main_weatherforecast)[2, 4] ?? "",conditionFontSize);
     __main_drawtext(var__main_txt,var__main_messagefont,right,rowNext,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     rowLower=(((rowNext==""?0d : double.Parse(rowNext, cul)) + 85d)).ToString(cul);
     var__main_txt=__main_trimweathercondition(((string[,])var__main_weatherforecast)[3, 4] ?? "",conditionFontSize);
     __main_drawtext(var__main_txt,var__main_messagefont,left,rowLower,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
     var__main_txt=__main_trimweathercondition(((string[,])var__main_weatherforecast)[4, 4] ?? "",conditionFontSize);
     __main_drawtext(var__main_txt,var__main_messagefont,right,rowLower,((string[])var__main_theme)[1] ?? "","0",var__main_cleft,"0");
 }
 ((System.Windows.Forms.Control)__main_form1).Refresh();
 // Refreshing the form before returning makes all the drawing above appear in one repaint.
 return "";
         }
         catch (Exception exception)
         {
             // Keeps the exception so other code can inspect it after the method returns.
             lastError = exception;
             try
             {
                 // Every failure writes the same log message, whatever its real cause, such as a
                 // parse error or an index out of range.
                 __main_writeerrorlog("WeatherDetails", "Missing image files");
             }
             catch (Exception logException)
             {
                 // If the log write itself fails, that exception is shown instead, and the earlier
                 // one is kept only in lastError.
                 ShowError(logException, "__main_weatherdetails");
             }
             // The failure path returns the same empty string as the success path.
             return "";
         }
     }
    }
}
