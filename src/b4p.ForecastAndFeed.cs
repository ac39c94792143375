/*
 * Rebuilds the main form's drawing objects, loads settings from weather.ini, parses forecast XML,
 * handles the Fahrenheit choice and downloads a feed with a disk-cache fallback. Settings land in
 * the shared var__main_ini and var__main_location arrays and drive the other methods: entry 4
 * gives the HTTP timeout in seconds, and entry 2 holds the temperature unit that the radio-button
 * handler sets and the parser checks. The parser turns a forecast XML string into five rows of
 * var__main_weatherforecast. Drawing and HTTP objects are registered by name in htControls and
 * CEnhancedObject.htShemotAzamim. Every stream uses the single htStreams key "_main_c1", so each
 * one must be closed and removed before the next opens.
 */
namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Rebuilds the drawer, font and brush, then runs layout, theme and display in that order,
		/// so the new font is already on the drawer when painting starts. Each object is removed
		/// from htControls before it is added back because Hashtable.Add throws on an existing key,
		/// and htShemotAzamim is checked with Contains for the same reason. Any exception goes to
		/// ShowError, and the method still returns "".
		/// </summary>
		private string __main_flb_resize()
		{
			string colorText=default(string);
			
			try 
			{
				htControls.Remove("__main_drw");
				
				__main_drw=new ImageLibEx.DrawerEx((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","Form1"),System.Boolean.Parse("true".ToLower(cul)));
				
				
				htControls.Add("__main_drw",__main_drw);
				
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_drw))
				{
					CEnhancedObject.htShemotAzamim.Add(__main_drw,"__main_drw");
				}
				
				
				// The font comes from theme entry 15 when cPPC is exactly "true" and from entry 14
				// otherwise, both at size 16 and style 0; a null entry becomes "".
				if(cPPC=="true")
				{
					htControls.Remove("__main_font1");
					
					__main_font1=new ImageLibEx.NormalFont(var__main_theme[15]??"",16d,0);
					
					
					htControls.Add("__main_font1",__main_font1);
					
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_font1))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_font1,"__main_font1");
					}
					
				}
				else
				{
					htControls.Remove("__main_font1");
					
					__main_font1=new ImageLibEx.NormalFont(var__main_theme[14]??"",16d,0);
					
					
					htControls.Add("__main_font1",__main_font1);
					
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_font1))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_font1,"__main_font1");
					}
					
				}
				
				
				htControls.Remove("__main_brush");
				
				// Theme entry 1 holds the text colour as a number: null or "" become 0, and other
				// text is parsed as a double with culture cul and truncated to int for
				// Color.FromArgb, so "-16777216" gives opaque black. Non-numeric text throws and
				// reaches ShowError before the layout calls run.
				__main_brush=new ImageLibEx.SolidBrush(System.Drawing.Color.FromArgb((int)((colorText=var__main_theme[1])==null?0d:System.Double.Parse(colorText==""?"0":colorText,cul))));
				
				
				htControls.Add("__main_brush",__main_brush);
				
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_brush))
				{
					CEnhancedObject.htShemotAzamim.Add(__main_brush,"__main_brush");
				}
				
				
				__main_drw.Font=__main_font1.Value;
				
				
				__main_setlayout();
				
				__main_loadtheme();
				
				__main_display();
				
				
				return "";
			}
			catch(System.Exception __ex){ ShowError(__ex,"__main_flb_resize"); }
			return "";
		}
		
		/// <summary>
		/// __main_setdefaultini runs first, so any key missing from weather.ini keeps its default.
		/// Each line's value is then stored by key, and a later duplicate overwrites an earlier
		/// one.
		/// </summary>
		private string __main_loadini()
		{
			string line=default(string);
			
			try 
			{
				__main_setdefaultini();
				
				htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,b4pdir+"\\weather.ini"),System.Text.Encoding.ASCII));
				
				
				// ReadLine returns null at end of file, and mapping that to "@eof@" lets the loop
				// test a string; a line that compares equal to the sentinel also ends the read.
				line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine()??"@eof@";
				
				while(!LCompareEqual(line,"@eof@"))
				{
					
					// Splitting on every "=" means a value that itself contains "=" keeps only the
					// part before the second "=", e.g. "Location0=a=b" stores "a". A known key
					// with no "=" has no element 1 and throws into ShowError.
					var__main_arrini=line.Split("=".ToCharArray());
					
					
					// Keys match case-sensitively, and unknown keys are ignored. Entry 5 of
					// var__main_ini is not filled here, and Language goes to var__main_language_i
					// instead of the array.
					switch(var__main_arrini[0]??"")
					{
						
						case "themeDir":
							
							var__main_ini[0]=var__main_arrini[1]??"";
							
							break;
						
						case "mainWeatherCode":
							
							var__main_ini[1]=var__main_arrini[1]??"";
							
							break;
						
						case "mainWeatherUnits":
							
							var__main_ini[2]=var__main_arrini[1]??"";
							
							break;
						
						case "refreshInterval":
							
							var__main_ini[3]=var__main_arrini[1]??"";
							
							break;
						
						case "httpTimeout":
							
							var__main_ini[4]=var__main_arrini[1]??"";
							
							break;
						
						case "Location0":
							
							var__main_location[0]=var__main_arrini[1]??"";
							
							break;
						
						case "Location1":
							
							var__main_location[1]=var__main_arrini[1]??"";
							
							break;
						
						case "Location2":
							
							var__main_location[2]=var__main_arrini[1]??"";
							
							break;
						
						case "Location3":
							
							var__main_location[3]=var__main_arrini[1]??"";
							
							break;
						
						case "Location4":
							
							var__main_location[4]=var__main_arrini[1]??"";
							
							break;
						
						case "Location5":
							
							var__main_location[5]=var__main_arrini[1]??"";
							
							break;
						
						case "Location6":
							
							var__main_location[6]=var__main_arrini[1]??"";
							
							break;
						
						case "Location7":
							
							var__main_location[7]=var__main_arrini[1]??"";
							
							break;
						
						case "Location8":
							
							var__main_location[8]=var__main_arrini[1]??"";
							
							break;
						
						case "Location9":
							
							var__main_location[9]=var__main_arrini[1]??"";
							
							break;
						
						case "Language":
							
							var__main_language_i=var__main_arrini[1]??"";
							
							break;
						
						case "errorLog":
							
							var__main_ini[6]=var__main_arrini[1]??"";
							
							break;
						
						case "S2U":
							
							var__main_ini[7]=var__main_arrini[1]??"";
							
							break;
						
						case "LVM":
							
							var__main_ini[8]=var__main_arrini[1]??"";
							
							break;
						
						case "DateFormat":
							
							var__main_ini[9]=var__main_arrini[1]??"";
							
							break;
						
						case "WindSpeedUnits":
							
							var__main_ini[10]=var__main_arrini[1]??"";
							
							break;
						
						case "RefreshOnLoad":
							
							var__main_ini[11]=var__main_arrini[1]??"";
							
							break;
						
						case "Check4Update":
							
							var__main_ini[12]=var__main_arrini[1]??"";
							
							break;
						
					}
					
					
					line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine()??"@eof@";
				}
				
				// Removing the "_main_c1" entry frees the key for the next stream that reuses it,
				// since htStreams.Add would throw otherwise.
				if(htStreams.Contains("_main_c1"))
				{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					System.GC.Collect();
				}
				
				return "";
			}
			catch(System.Exception __ex){ ShowError(__ex,"__main_loadini"); }
			return "";
		}
		
		/// <summary>
		/// Fills rows 0 to 4 of var__main_weatherforecast from successive "&lt;yweather:forecast"
		/// elements. The columns are 0 day name, 1 date, 2 low, 3 high, 4 condition text and 5
		/// condition code. Locals are kept as strings and parsed with culture cul at each use.
		/// </summary>
		private string __main_parseweatherforecast(string var__main_weatherxml)
		{
			string dayIndex=default(string);
			string message=default(string);
			string conditionCode=default(string);
			string searchStart=default(string);
			string block=default(string);
			string blockEnd=default(string);
			string blockStart=default(string);
			
			int __catchLevel=0;
			try 
			{
				bool __resumed=false;
				
				// After a failure, the catch block saves the locals and calls the method again
				// with err__main_parseweatherforecast set to 1. This branch restores the locals,
				// clears the flag and sets __resumed, so the loop is skipped and the call returns
				// "". Rows filled before the failure are left in place.
				if(err__main_parseweatherforecast>0)
				{
					blockStart=localVars[6];
					blockEnd=localVars[5];
					block=localVars[4];
					searchStart=localVars[3];
					conditionCode=localVars[2];
					message=localVars[1];
					dayIndex=localVars[0];
					
					if(err__main_parseweatherforecast==1)
					{
						err__main_parseweatherforecast=0;
						__resumed=true;
					}
				}
				
				if(!__resumed)
				{
					__catchLevel=1;
					
					searchStart="0";
					
					dayIndex="0";
					
					
					while(System.Double.Parse(dayIndex,cul)<=4)
					{
						
						// Each block runs from one forecast tag to the next; the search for the
						// next tag starts at blockStart+1 so the same tag is not found again, and
						// the last block ends at the string's end. With tags at 100 and 250 in a
						// 400-character string, day 0 gets characters 100 to 249 and day 1 gets
						// 250 to 399.
						blockStart=var__main_weatherxml.IndexOf("<yweather:forecast",(int)(searchStart==""?0d:System.Double.Parse(searchStart,cul))).ToString(cul);
						
						blockEnd=var__main_weatherxml.IndexOf("<yweather:forecast",(int)((blockStart==""?0d:System.Double.Parse(blockStart,cul))+1)).ToString(cul);
						
						
						if(LCompareEqual(blockEnd,(-1d).ToString(cul)))
						{
							blockEnd=var__main_weatherxml.Length.ToString(cul);
						}
						
						block=this.Other.SubString(var__main_weatherxml,(int)(blockStart==""?0d:System.Double.Parse(blockStart,cul)),(int)((blockEnd==""?0d:System.Double.Parse(blockEnd,cul))-(blockStart==""?0d:System.Double.Parse(blockStart,cul))));
						
						
						var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=__main_parsexmltag(block,"day");
						
						// The three-letter English day names Mon to Sun are replaced by
						// var__main_text entries 10 to 16; any other value stays as parsed.
						switch(var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]??"")
						{
							
							case "Mon":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[10]??"";
								
								break;
							
							case "Tue":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[11]??"";
								
								break;
							
							case "Wed":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[12]??"";
								
								break;
							
							case "Thu":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[13]??"";
								
								break;
							
							case "Fri":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[14]??"";
								
								break;
							
							case "Sat":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[15]??"";
								
								break;
							
							case "Sun":
								
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),0]=var__main_text[16]??"";
								
								break;
							
						}
						
						
						var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),5]=__main_parsexmltag(block,"code");
						
						var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),4]=__main_parsexmltag(block,"text");
						
						// For a language other than var__main_cenglish, the condition text is
						// replaced by the var__main_weathercondtext entry at the code's index,
						// e.g. code "26" selects entry 26. Code "3200" uses entry 48, and a null
						// or empty code selects entry 0.
						if(!CompareEqual(var__main_language_i,var__main_cenglish))
						{
							if(LCompareEqual(var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),5]??"","3200"))
							{
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),4]=var__main_weathercondtext[48]??"";
							}
							else
							{
								var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),4]=var__main_weathercondtext[(int)((conditionCode=var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),5])==null?0d:System.Double.Parse(conditionCode==""?"0":conditionCode,cul))]??"";
							}
						}
						
						var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),1]=__main_parsexmltag(block,"date");
						
						var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),3]=__main_parsexmltag(block,"high");
						
						var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),2]=__main_parsexmltag(block,"low");
						
						// When the units setting is "c", high and low both pass through
						// __main_tempf_c; otherwise they stay as parsed.
						if(LCompareEqual(var__main_ini[2]??"","c"))
						{
							var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),3]=__main_tempf_c(var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),3]??"");
							
							var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),2]=__main_tempf_c(var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),2]??"");
						}
						
						
						// An empty condition text is logged with the day index and the raw block,
						// and parsing then carries on with the next day.
						if(("" + var__main_weatherforecast[(int)(dayIndex==""?0d:System.Double.Parse(dayIndex,cul)),4]).Equals(""))
						{
							message="x=" + dayIndex + " tag=" + block;
							
							__main_writeerrorlog("ParseWeatherForecast",message);
						}
						
						// The next search starts at this block's end, which is where the next tag
						// begins.
						searchStart=blockEnd;
						
						dayIndex=(System.Double.Parse(dayIndex,cul)+1d).ToString(cul);
					}
				}
				
				
				return "";
			}
			catch(System.Exception __ex)
			{
				// __catchLevel is 1 only on a first, unresumed pass, so a failure during a resumed
				// call goes to ShowError instead of recursing again.
				if(__catchLevel>0)
				{
					lastError=__ex;
					err__main_parseweatherforecast=__catchLevel;
					
					localVars=new string[]{dayIndex,message,conditionCode,searchStart,block,blockEnd,blockStart};
					
					return __main_parseweatherforecast(var__main_weatherxml);
				}
				
				ShowError(__ex,"__main_parseweatherforecast");
			}
			return "";
		}
		
		/// <summary>
		/// Choosing Fahrenheit disables and hides both wind-speed unit buttons (m/s and km/h) and
		/// stores "f" in var__main_ini[2], which the forecast parser compares against "c".
		/// </summary>
		private string __main_rbtnfarenheit_click()
		{
			try 
			{
				__main_rbtnwindspeedms.Enabled=System.Boolean.Parse("false".ToLower(cul));
				
				__main_rbtnwindspeedms.Visible=System.Boolean.Parse("false".ToLower(cul));
				
				__main_rbtnwindspeedkmh.Enabled=System.Boolean.Parse("false".ToLower(cul));
				
				__main_rbtnwindspeedkmh.Visible=System.Boolean.Parse("false".ToLower(cul));
				
				var__main_ini[2]=@"f";
				
				return "";
			}
			catch(System.Exception __ex){ ShowError(__ex,"__main_rbtnfarenheit_click"); }
			return "";
		}
		
		/// <summary>
		/// Downloads the feed at the given URL, writes it over both cache/&lt;current location
		/// code&gt;.cache and cache/default.cache, and returns the text. If the download or either
		/// write throws, the catch re-enters in resume mode, which skips the download. Resume mode
		/// returns the location cache, then default.cache, and with neither it shows a message,
		/// closes the program and returns "".
		/// </summary>
		private string __main_getremoterss(string var__main_weatherurl)
		{
			string rss=default(string);
			string timeoutMs=default(string);
			string httpTimeout=default(string);
			
			int __catchLevel=0;
			try 
			{
				bool __resumed=false;
				
				if(err__main_getremoterss>0)
				{
					httpTimeout=localVars[2];
					timeoutMs=localVars[1];
					rss=localVars[0];
					
					if(err__main_getremoterss==1)
					{
						err__main_getremoterss=0;
						__resumed=true;
					}
				}
				
				if(!__resumed)
				{
					__catchLevel=1;
					
					// Creates the cache folder on first use so that the two cache writes below can
					// open their files.
					if(System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache")).ToString(cul).ToLower(cul)=="false")
					{
						System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache"));
					}
					
					
					// The timeout setting is in seconds and becomes milliseconds: "30" gives
					// 30000, and null or "" gives 0.
					timeoutMs=((((httpTimeout=var__main_ini[4])==null?0d:System.Double.Parse(httpTimeout==""?"0":httpTimeout,cul))*1000).ToString(cul));
					
					// Request and response objects are recreated on every call and registered by
					// name, like the drawing objects.
					htControls.Remove("__main_response");
					
					__main_response=new HTTP.WebResponse();
					
					
					htControls.Add("__main_response",__main_response);
					
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_response))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_response,"__main_response");
					}
					
					
					htControls.Remove("__main_request");
					
					__main_request=new HTTP.WebRequest(var__main_weatherurl);
					
					
					htControls.Add("__main_request",__main_request);
					
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_request))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_request,"__main_request");
					}
					
					
					__main_request.TimeOut=(int)(timeoutMs==""?0d:System.Double.Parse(timeoutMs,cul));
					
					__main_response.Value=__main_request.GetResponse();
					
					rss=__main_response.GetString();
					
					__main_response.Close();
					
					// The location cache is written first and default.cache second; each writer is
					// closed and removed from htStreams before the next one opens under the same
					// key.
					htStreams.Add("_main_c1",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\" + var__main_currentlocationcode + ".cache"),false,System.Text.Encoding.ASCII));
					
					
					((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(rss);
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					htStreams.Add("_main_c1",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\default.cache"),false,System.Text.Encoding.ASCII));
					
					
					((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(rss);
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					return rss;
				}
				
				
				// Reached only on the resumed call. The per-location cache is preferred over
				// default.cache, which holds whichever feed was fetched last.
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\" + var__main_currentlocationcode + ".cache")).ToString(cul).ToLower(cul)=="true")
				{
					htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\" + var__main_currentlocationcode + ".cache"),System.Text.Encoding.ASCII));
					
					rss=((System.IO.StreamReader)htStreams["_main_c1"]).ReadToEnd();
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					return rss;
				}
				
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\default.cache")).ToString(cul).ToLower(cul)=="true")
				{
					htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\default.cache"),System.Text.Encoding.ASCII));
					
					rss=((System.IO.StreamReader)htStreams["_main_c1"]).ReadToEnd();
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					return rss;
				}
				
				
				// With no cache at all, text entries 18 and 19 are shown as a two-line message
				// titled by entry 20. The main form is then closed, or CloseProgram runs when
				// there is no form.
				System.Windows.Forms.MessageBox.Show((var__main_text[18]??"") + "\r\n" + (var__main_text[19]??""),var__main_text[20]??"",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button1);
				
				if(mainForm!=null)
				{
					mainForm.Close();
				}
				else
				{
					CloseProgram();
				}
				
				return "";
			}
			catch(System.Exception __ex)
			{
				// As in the parser, only a failure in the download path triggers the resumed call;
				// a failure while reading the caches goes to ShowError.
				if(__catchLevel>0)
				{
					lastError=__ex;
					err__main_getremoterss=__catchLevel;
					
					// The save order here must stay paired with the restore order at
					// the top, or the values land in the wrong variables.
					localVars=new string[]{rss,timeoutMs,httpTimeout};
					
					return __main_getremoterss(var__main_weatherurl);
				}
				
				ShowError(__ex,"__main_getremoterss");
			}
			return "";
		}
	}
}
