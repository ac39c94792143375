/*
 * Sets up the language choice buttons. For each of eight languages, it enables that language's
 * radio button when a matching text file exists in the lng folder under b4pdir. It then checks the
 * button whose language constant equals the stored value var__main_language_i. Any exception is
 * reported through ShowError rather than thrown.
 */
namespace Dbasic {
public partial class b4p {
    #region Generated Code for Sub Main
    /// <summary>
    /// Returns an empty string on every path, success or failure, so callers get no status from the
    /// result.
    /// </summary>
    private string __main_initlanguagesetting() {
        string sf = "";
        try {
            // Each of the eight blocks follows one pattern: build the file path, test whether it
            // exists, and set Enabled from the result. A missing file leaves the button in place
            // but disabled.
            sf = b4pdir + "\\lng\\" + "WeatherE.txt";
            // File.Exists yields a bool, which is turned into text and lower-cased with the
            // culture cul. The test therefore holds when that text equals "true".
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                // bool.Parse of the lower-cased literal gives true here and false in the else
                // branch, so the pair amounts to assigning the existence test to Enabled.
                __main_rbtenglish.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtenglish.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherF.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtfrench.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtfrench.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherD.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtgerman.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtgerman.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherS.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtspanish.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtspanish.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherI.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtitalian.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtitalian.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherP.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtportuguese.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtportuguese.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherR.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtrussian.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtrussian.Enabled = bool.Parse("false".ToLower(cul));
            }

            sf = b4pdir + "\\lng\\" + "WeatherJ.txt";
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, sf)).ToString(cul).ToLower(cul) == "true") {
                __main_rbtjapanese.Enabled = bool.Parse("true".ToLower(cul));
            } else {
                __main_rbtjapanese.Enabled = bool.Parse("false".ToLower(cul));
            }

            // state records whether any language constant matched, so the loop knows it may stop.
            bool state = false;
            string lang = var__main_language_i;
            // Runs at most twice: once with the stored value and, if that value is empty and
            // matched nothing, once more with "0".
            while (true) {
                // Checked is set whatever Enabled is, so a stored language whose file is absent
                // still ends up checked on a disabled button.
                if (lang == var__main_cenglish) {
                    __main_rbtenglish.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_cfrench) {
                    __main_rbtfrench.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_cgerman) {
                    __main_rbtgerman.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_cspanish) {
                    __main_rbtspanish.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_citalian) {
                    __main_rbtitalian.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_cportuguese) {
                    __main_rbtportuguese.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_crussian) {
                    __main_rbtrussian.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                } else if (lang == var__main_cjapanese) {
                    __main_rbtjapanese.Checked = bool.Parse("true".ToLower(cul));
                    state = true;
                }
                // Stops after a match, or after any non-empty value even when nothing matched; in
                // that case no button's Checked is set here.
                if (state || lang != "") {
                    break;
                }
                // An empty stored value falls back to "0", which is non-empty, so the next pass
                // always ends the loop.
                lang = "0";
            }
            return "";
        } catch (System.Exception ex1) {
            // The exception and this method's name go to ShowError. Buttons already changed before
            // the failure keep their new Enabled or Checked state.
            ShowError(ex1, "__main_initlanguagesetting");
            return "";
        }
    }
    #endregion
}
}
