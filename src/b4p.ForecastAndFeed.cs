namespace Dbasic
{
	public partial class b4p
	{
		private string __main_flb_resize()
		{
			string _result="";
			
			string var_1=default(string);
			string var_2=default(string);
			
			try 
			{
				// Each object is removed and then added again under the same name, so on a
				// repeated resize the registry holds the new instance and not a stale one.
				htControls.Remove("__main_drw");
				
				__main_drw=new ImageLibEx.DrawerEx((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","Form1"),System.Boolean.Parse("true".ToLower(cul)));
				
				
				htControls.Add("__main_drw",__main_drw);
				
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_drw))
				{
					CEnhancedObject.htShemotAzamim.Add(__main_drw,"__main_drw");
				}
				
				
				// Theme slot 15 names the font used when cPPC is "true"; slot 14 is used
				// otherwise. Both are drawn at size 16.
				if(cPPC=="true")
				{
					htControls.Remove("__main_font1");
					
					__main_font1=new ImageLibEx.NormalFont((var_2=((string[])var__main_theme)[15])==null?"":var_2,16d,0);
					
					
					htControls.Add("__main_font1",__main_font1);
					
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_font1))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_font1,"__main_font1");
					}
					
				}
				else
				{
					htControls.Remove("__main_font1");
					
					__main_font1=new ImageLibEx.NormalFont((var_2=((string[])var__main_theme)[14])==null?"":var_2,16d,0);
					
					
					htControls.Add("__main_font1",__main_font1);
					
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_font1))
					{
						CEnhancedObject.htShemotAzamim.Add(__main_font1,"__main_font1");
					}
					
				}
				
				
				htControls.Remove("__main_brush");
				
				// Theme slot 1 is a whole ARGB colour as a number; a missing or empty value gives
				// 0.
				__main_brush=new ImageLibEx.SolidBrush(System.Drawing.Color.FromArgb((int)((var_1=((string[])var__main_theme)[1])==null?0d:System.Double.Parse(var_1==""?"0":var_1,cul))));
				
				
				htControls.Add("__main_brush",__main_brush);
				
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_brush))
				{
					CEnhancedObject.htShemotAzamim.Add(__main_brush,"__main_brush");
				}
				
				
				// The font is set on the new drawer before layout and drawing, because the drawer
				// is rebuilt on every resize.
				__main_drw.Font=(System.Drawing.Font)__main_font1.Value;
				
				
				// Layout runs before the theme is loaded, and display runs last, so drawing uses
				// the new size and the new theme.
				__main_setlayout();
				
				__main_loadtheme();
				
				__main_display();
				
				
				return "";
			}
			catch(System.Exception __ex){ ShowError(__ex,"__main_flb_resize"); }
			return _result;
		}
		
		private string __main_loadini()
		{
			string _result="";
			
			string var_1=default(string);
			string var_2=default(string);
			string var_3=default(string);
			string var_4=default(string);
			string var_5=default(string);
			string var_6=default(string);
			string var_7=default(string);
			string var_8=default(string);
			string var_9=default(string);
			string var_10=default(string);
			string var_11=default(string);
			string var_12=default(string);
			string var_13=default(string);
			string var_14=default(string);
			string var_15=default(string);
			string var_16=default(string);
			string var_17=default(string);
			string var_18=default(string);
			string var_19=default(string);
			string var_20=default(string);
			string var_21=default(string);
			string var_22=default(string);
			string var_23=default(string);
			string var_24=default(string);
			string var_25=default(string);
			
			try 
			{
				// Defaults are loaded first, so keys missing from the file keep their default
				// values.
				__main_setdefaultini();
				
				// Opening a missing weather.ini throws, and the catch reports it after the
				// defaults are already set.
				htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,b4pdir+"\\weather.ini"),System.Text.Encoding.ASCII));
				
				
				var_1=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
				var_1=var_1==null?"@eof@":var_1;
				
				while(!LCompareEqual(var_1,"@eof@"))
				{
					
					// Only the text between the first and second "=" is kept, so a value that
					// contains "=" is cut short. A line without "=" has no [1], and reading it
					// throws and ends loading.
					var__main_arrini=var_1.Split("=".ToCharArray());
					
					
					// Key matching is case-sensitive. Unknown keys are ignored, and a repeated key
					// leaves its last value in place.
					switch((var_18=((string[])var__main_arrini)[0])==null?"":var_18)
					{
						
						case "themeDir":
							
							((string[])var__main_ini)[0]=(var_17=((string[])var__main_arrini)[1])==null?"":var_17;
							
							break;
						
						case "mainWeatherCode":
							
							((string[])var__main_ini)[1]=(var_16=((string[])var__main_arrini)[1])==null?"":var_16;
							
							break;
						
						case "mainWeatherUnits":
							
							((string[])var__main_ini)[2]=(var_15=((string[])var__main_arrini)[1])==null?"":var_15;
							
							break;
						
						case "refreshInterval":
							
							((string[])var__main_ini)[3]=(var_14=((string[])var__main_arrini)[1])==null?"":var_14;
							
							break;
						
						case "httpTimeout":
							
							((string[])var__main_ini)[4]=(var_13=((string[])var__main_arrini)[1])==null?"":var_13;
							
							break;
						
						case "Location0":
							
							((string[])var__main_location)[0]=(var_12=((string[])var__main_arrini)[1])==null?"":var_12;
							
							break;
						
						case "Location1":
							
							((string[])var__main_location)[1]=(var_11=((string[])var__main_arrini)[1])==null?"":var_11;
							
							break;
						
						case "Location2":
							
							((string[])var__main_location)[2]=(var_10=((string[])var__main_arrini)[1])==null?"":var_10;
							
							break;
						
						case "Location3":
							
							((string[])var__main_location)[3]=(var_9=((string[])var__main_arrini)[1])==null?"":var_9;
							
							break;
						
						case "Location4":
							
							((string[])var__main_location)[4]=(var_8=((string[])var__main_arrini)[1])==null?"":var_8;
							
							break;
						
						case "Location5":
							
							((string[])var__main_location)[5]=(var_7=((string[])var__main_arrini)[1])==null?"":var_7;
							
							break;
						
						case "Location6":
							
							((string[])var__main_location)[6]=(var_6=((string[])var__main_arrini)[1])==null?"":var_6;
							
							break;
						
						case "Location7":
							
							((string[])var__main_location)[7]=(var_5=((string[])var__main_arrini)[1])==null?"":var_5;
							
							break;
						
						case "Location8":
							
							((string[])var__main_location)[8]=(var_4=((string[])var__main_arrini)[1])==null?"":var_4;
							
							break;
						
						case "Location9":
							
							((string[])var__main_location)[9]=(var_3=((string[])var__main_arrini)[1])==null?"":var_3;
							
							break;
						
						// Language goes into its own variable rather than the ini array; slot 5 is
						// not filled by any key here.
						case "Language":
							
							var__main_language_i=(var_2=((string[])var__main_arrini)[1])==null?"":var_2;
							
							break;
						
						case "errorLog":
							
							((string[])var__main_ini)[6]=(var_20=((string[])var__main_arrini)[1])==null?"":var_20;
							
							break;
						
						case "S2U":
							
							((string[])var__main_ini)[7]=(var_23=((string[])var__main_arrini)[1])==null?"":var_23;
							
							break;
						
						case "LVM":
							
							((string[])var__main_ini)[8]=(var_22=((string[])var__main_arrini)[1])==null?"":var_22;
							
							break;
						
						case "DateFormat":
							
							((string[])var__main_ini)[9]=(var_21=((string[])var__main_arrini)[1])==null?"":var_21;
							
							break;
						
						case "WindSpeedUnits":
							
							((string[])var__main_ini)[10]=(var_19=((string[])var__main_arrini)[1])==null?"":var_19;
							
							break;
						
						case "RefreshOnLoad":
							
							((string[])var__main_ini)[11]=(var_24=((string[])var__main_arrini)[1])==null?"":var_24;
							
							break;
						
						case "Check4Update":
							
							((string[])var__main_ini)[12]=(var_25=((string[])var__main_arrini)[1])==null?"":var_25;
							
							break;
						
					}
					
					
					var_1=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
					var_1=var_1==null?"@eof@":var_1;
				}
				
				// The stream stays registered under "_main_c1" while it is open. It must be
				// removed before the next Add with that key, or Add throws on a duplicate.
				if(htStreams.Contains("_main_c1"))
				{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					System.GC.Collect();
				}
				
				return "";
			}
			catch(System.Exception __ex){ ShowError(__ex,"__main_loadini"); }
			return _result;
		}
		
		private string __main_parseweatherforecast(string var__main_weatherxml)
		{
			string _result="";
			
			string var_1=default(string);
			string var_2=default(string);
			string var_3=default(string);
			string var_4=default(string);
			string var_5=default(string);
			string var_6=default(string);
			string var_7=default(string);
			string var_8=default(string);
			string var_9=default(string);
			string var_10=default(string);
			string var_11=default(string);
			string var_12=default(string);
			string var_13=default(string);
			string var_14=default(string);
			string var_15=default(string);
			string var_16=default(string);
			string var_17=default(string);
			string var_18=default(string);
			string var_19=default(string);
			string var_20=default(string);
			string var_21=default(string);
			string var_22=default(string);
			
			var __procedureNameForCatch="__main_parseweatherforecast";
			int __catchLevel=0;
			try 
			{
				bool __resumed=false;
				
				// Resume path: a failure in the forecast loop stored every local in localVars and
				// re-entered with err set, so the locals come back in the same slot order they
				// were saved.
				if(err__main_parseweatherforecast>0)
				{
					var_22=localVars[21];
					var_21=localVars[20];
					var_20=localVars[19];
					var_19=localVars[18];
					var_18=localVars[17];
					var_17=localVars[16];
					var_16=localVars[15];
					var_15=localVars[14];
					var_14=localVars[13];
					var_13=localVars[12];
					var_12=localVars[11];
					var_11=localVars[10];
					var_10=localVars[9];
					var_9=localVars[8];
					var_8=localVars[7];
					var_7=localVars[6];
					var_6=localVars[5];
					var_5=localVars[4];
					var_4=localVars[3];
					var_3=localVars[2];
					var_2=localVars[1];
					var_1=localVars[0];
					
					// Level 1 clears the flag and skips the loop, so a failed parse returns ""
					// with whatever days were already filled left in place.
					if(err__main_parseweatherforecast==1)
					{
						err__main_parseweatherforecast=0;
						__resumed=true;
					}
				}
				
				if(!__resumed)
				{
					__catchLevel=1;
					
					var_9="0";
					
					var_1="0";
					
					
					// The loop reads days 0 to 4. If the feed has fewer tags, IndexOf gives -1 and
					// SubString fails, which sends control to the resume path.
					while(System.Double.Parse(var_1,cul)<=4)
					{
						
						// Each block runs from this "<yweather:forecast" tag to the next one; the
						// search starts at the previous block's end, so the five days are read in
						// feed order.
						var_15=var__main_weatherxml.IndexOf("<yweather:forecast",(int)(var_9==""?0d:System.Double.Parse(var_9,cul))).ToString(cul);
						
						// The +1 stops the search from finding the same tag again.
						var_13=var__main_weatherxml.IndexOf("<yweather:forecast",(int)((var_15==""?0d:System.Double.Parse(var_15,cul))+1)).ToString(cul);
						
						
						// The last forecast tag has no successor, so its block runs to the end of
						// the text.
						if(LCompareEqual(var_13,(-1d).ToString(cul)))
						{
							var_13=var__main_weatherxml.Length.ToString(cul);
						}
						
						var_12=this.Other.SubString(var__main_weatherxml,(int)(var_15==""?0d:System.Double.Parse(var_15,cul)),(int)((var_13==""?0d:System.Double.Parse(var_13,cul))-(var_15==""?0d:System.Double.Parse(var_15,cul))));
						
						
						((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=__main_parsexmltag(var_12,"day");
						
						// English day names from the feed become localized texts 10 to 16. Any
						// other value is kept as it is.
						switch((var_7=((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0])==null?"":var_7)
						{
							
							case "Mon":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_10=((string[])var__main_text)[10])==null?"":var_10;
								
								break;
							
							case "Tue":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_20=((string[])var__main_text)[11])==null?"":var_20;
								
								break;
							
							case "Wed":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_5=((string[])var__main_text)[12])==null?"":var_5;
								
								break;
							
							case "Thu":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_2=((string[])var__main_text)[13])==null?"":var_2;
								
								break;
							
							case "Fri":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_19=((string[])var__main_text)[14])==null?"":var_19;
								
								break;
							
							case "Sat":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_14=((string[])var__main_text)[15])==null?"":var_14;
								
								break;
							
							case "Sun":
								
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),0]=(var_16=((string[])var__main_text)[16])==null?"":var_16;
								
								break;
							
						}
						
						
						((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),5]=__main_parsexmltag(var_12,"code");
						
						((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),4]=__main_parsexmltag(var_12,"text");
						
						// For non-English languages the condition text is replaced by a localized
						// one, indexed by the numeric condition code.
						if(!CompareEqual(var__main_language_i,var__main_cenglish))
						{
							// Code 3200 is kept apart and mapped to slot 48, since it is not a
							// direct index into the condition table.
							if(LCompareEqual((var_3=((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),5])==null?"":var_3,"3200"))
							{
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),4]=(var_8=((string[])var__main_weathercondtext)[48])==null?"":var_8;
							}
							else
							{
								((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),4]=(var_6=((string[])var__main_weathercondtext)[(int)((var_4=((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),5])==null?0d:System.Double.Parse(var_4==""?"0":var_4,cul))])==null?"":var_6;
							}
						}
						
						((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),1]=__main_parsexmltag(var_12,"date");
						
						((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),3]=__main_parsexmltag(var_12,"high");
						
						((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),2]=__main_parsexmltag(var_12,"low");
						
						// Only the "c" setting converts. The feed temperatures are taken as
						// Fahrenheit and are stored converted in place.
						if(LCompareEqual((var_17=((string[])var__main_ini)[2])==null?"":var_17,"c"))
						{
							((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),3]=__main_tempf_c((var_18=((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),3])==null?"":var_18);
							
							((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),2]=__main_tempf_c((var_18=((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),2])==null?"":var_18);
						}
						
						
						// An empty condition text means the tag was missing or had no localized
						// entry. The day index and raw block are logged, and parsing goes on.
						if(("" + (var_11=((string[,])var__main_weatherforecast)[(int)(var_1==""?0d:System.Double.Parse(var_1,cul)),4])).Equals(""))
						{
							var_3="x=" + var_1 + " tag=" + var_12;
							
							__main_writeerrorlog("ParseWeatherForecast",var_3);
						}
						
						// The next search starts at this block's end, which is the next tag's
						// position.
						var_9=var_13;
						
						var_1=(System.Double.Parse(var_1,cul)+1d).ToString(cul);
					}
				}
				
				
				return "";
			}
			catch(System.Exception __ex)
			{
				if(__catchLevel>0)
				{
					lastError=__ex;
					err__main_parseweatherforecast=__catchLevel;
					
					localVars=new string[]{var_1,var_2,var_3,var_4,var_5,var_6,var_7,var_8,var_9,var_10,var_11,var_12,var_13,var_14,var_15,var_16,var_17,var_18,var_19,var_20,var_21,var_22};
					
					return __main_parseweatherforecast(var__main_weatherxml);
				}
				
				ShowError(__ex,__procedureNameForCatch);
			}
			return _result;
		}
		
		private string __main_rbtnfarenheit_click()
		{
			string _result="";
			
			try 
			{
				// Fahrenheit hides the wind-speed unit choices, and "f" is stored in the units
				// slot that the parser checks for "c".
				__main_rbtnwindspeedms.Enabled=System.Boolean.Parse("false".ToLower(cul));
				
				__main_rbtnwindspeedms.Visible=System.Boolean.Parse("false".ToLower(cul));
				
				__main_rbtnwindspeedkmh.Enabled=System.Boolean.Parse("false".ToLower(cul));
				
				__main_rbtnwindspeedkmh.Visible=System.Boolean.Parse("false".ToLower(cul));
				
				((string[])var__main_ini)[2]=@"f";
				
				return "";
			}
			catch(System.Exception __ex){ ShowError(__ex,"__main_rbtnfarenheit_click"); }
			return _result;
		}
		
		private string __main_getremoterss(string var__main_weatherurl)
		{
			string _result="";
			
			string var_1=default(string);
			string var_2=default(string);
			string var_3=default(string);
			string var_4=default(string);
			string var_5=default(string);
			string var_6=default(string);
			
			var __procedureNameForCatch="__main_getremoterss";
			int __catchLevel=0;
			try 
			{
				bool __resumed=false;
				
				// Re-entry after a failure in the download block: the locals come back from
				// localVars and, with level 1, control skips to the cache fallback below.
				if(err__main_getremoterss>0)
				{
					var_6=localVars[5];
					var_5=localVars[4];
					var_2=localVars[3];
					var_3=localVars[2];
					var_4=localVars[1];
					var_1=localVars[0];
					
					if(err__main_getremoterss==1)
					{
						err__main_getremoterss=0;
						__resumed=true;
					}
				}
				
				if(!__resumed)
				{
					__catchLevel=1;
					
					if(System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache")).ToString(cul).ToLower(cul)=="false")
					{
						System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache"));
					}
					
					
					// httpTimeout is in seconds and the request wants milliseconds, e.g. "30"
					// becomes 30000. A missing or empty value gives 0.
					var_3=((((var_5=((string[])var__main_ini)[4])==null?0d:System.Double.Parse(var_5==""?"0":var_5,cul))*1000).ToString(cul));
					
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
					
					
					__main_request.TimeOut=(int)(var_3==""?0d:System.Double.Parse(var_3,cul));
					
					__main_response.Value=__main_request.GetResponse();
					
					// Any failure up to the cache writes, including a timeout, goes to the catch
					// and from there to the cached copies.
					var_2=__main_response.GetString();
					
					__main_response.Close();
					
					// Every successful download is written twice: under the location code for that
					// location, and as default.cache for any location that has no copy yet.
					htStreams.Add("_main_c1",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\" + var__main_currentlocationcode + ".cache"),false,System.Text.Encoding.ASCII));
					
					
					((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var_2);
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					htStreams.Add("_main_c1",new CStreamWriter(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\default.cache"),false,System.Text.Encoding.ASCII));
					
					
					((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var_2);
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					return var_2;
				}
				
				
				// Offline fallback: the per-location copy is tried first, because default.cache
				// holds whichever location was fetched last.
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\" + var__main_currentlocationcode + ".cache")).ToString(cul).ToLower(cul)=="true")
				{
					htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\" + var__main_currentlocationcode + ".cache"),System.Text.Encoding.ASCII));
					
					var_2=((System.IO.StreamReader)htStreams["_main_c1"]).ReadToEnd();
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					return var_2;
				}
				
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\default.cache")).ToString(cul).ToLower(cul)=="true")
				{
					htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,b4pdir+"\\cache\\default.cache"),System.Text.Encoding.ASCII));
					
					var_2=((System.IO.StreamReader)htStreams["_main_c1"]).ReadToEnd();
					
					if(htStreams.Contains("_main_c1"))
					{
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					
					return var_2;
				}
				
				
				System.Windows.Forms.MessageBox.Show(((var_1=((string[])var__main_text)[18])==null?"":var_1) + "\r\n" + ((var_6=((string[])var__main_text)[19])==null?"":var_6),(var_4=((string[])var__main_text)[20])==null?"":var_4,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button1);
				
				// With no form shown yet the program is closed directly; with no copy at all there
				// is nothing to display.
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
				if(__catchLevel>0)
				{
					lastError=__ex;
					err__main_getremoterss=__catchLevel;
					
					// The save order here (1,4,3,2,5,6) must stay paired with the restore order at
					// the top, or the values land in the wrong variables.
					localVars=new string[]{var_1,var_4,var_3,var_2,var_5,var_6};
					
					// Re-entry takes the offline path: the location's own cache, then
					// default.cache, else a message and the program closes.
					return __main_getremoterss(var__main_weatherurl);
				}
				
				ShowError(__ex,__procedureNameForCatch);
			}
			return _result;
		}
	}
}
