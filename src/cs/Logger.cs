/*
 * Writes Unity console messages grouped into named modules that can be switched on and off.
 * Modules live in a static dictionary keyed by name, and the static constructor registers a
 * built-in "Temp" module that Log uses. LogEx looks up its module, prefixes the bracketed module
 * name to the text and then passes it to Debug.Log or Debug.LogFormat. Warning and Error bypass
 * modules entirely. _GetColorFormat returns "{0}" for every color, so the prefix and text carry no
 * color markup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace cs
{
    public class Logger
    {
        private class Module
        {
            public string name;
            public string colorFormat;
            public bool enable;
        }

        private static Module ms_tempModule = null;
        private static Dictionary<string, Module> ms_dictModule = null;
        private static Dictionary<ELogColor, string> ms_dictColorFormat = null;

        static Logger()
        {
            ms_dictModule = new Dictionary<string, Module>();
            ms_dictColorFormat = new Dictionary<ELogColor, string>();
            ms_dictColorFormat.Add(ELogColor.Aqua, "<color=aqua>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Black, "<color=black>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Blue, "<color=blue>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Brown, "<color=brown>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.DarkBlue, "<color=darkblue>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Fuchsia, "<color=fuchsia>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Green, "<color=green>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Grey, "<color=grey>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.LightBlue, "<color=lightblue>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Lime, "<color=lime>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Maroon, "<color=maroon>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Navy, "<color=navy>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Olive, "<color=olive>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Orange, "<color=orange>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Purple, "<color=purple>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Red, "<color=red>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Silver, "<color=silver>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Teal, "<color=teal>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.White, "<color=white>{0}</color>");
            ms_dictColorFormat.Add(ELogColor.Yellow, "<color=yellow>{0}</color>");

            ms_tempModule = new Module();
            // Stored under the key "Temp", while the printed prefix is the bracketed form.
            ms_tempModule.name = "【Temp】";
            ms_tempModule.colorFormat = _GetColorFormat(ELogColor.White);
            ms_tempModule.enable = true;
            ms_dictModule.Add("Temp", ms_tempModule);
        }

        /// <summary>
        /// The first registration wins. A second call with the same name keeps the existing enable
        /// flag and color. Example: "Net" prints with the prefix "【Net】".
        /// </summary>
        public static void RegisterModule(string a_strModuleName, bool a_bEnable, ELogColor a_eLogColor)
        {
            if (!ms_dictModule.ContainsKey(a_strModuleName))
            {
                Module module = new Module();
                module.name = string.Format("【{0}】", a_strModuleName);
                module.colorFormat = _GetColorFormat(a_eLogColor);
                module.enable = a_bEnable;
                ms_dictModule.Add(a_strModuleName, module);
            }
        }

        /// <summary>
        /// An unknown name is ignored without logging.
        /// </summary>
        public static void SetModuleEnable(string a_strModuleName, bool a_bEnable)
        {
            Module module = null;
            ms_dictModule.TryGetValue(a_strModuleName, out module);
            if (module != null)
            {
                module.enable = a_bEnable;
            }
        }

        public static void SetTempModuleEnable(bool a_bEnable)
        {
            ms_tempModule.enable = a_bEnable;
        }

        /// <summary>
        /// This includes the Temp module, which Log also checks.
        /// </summary>
        public static void SetAllModuleEnable(bool a_bEnable)
        {
            var itr = ms_dictModule.GetEnumerator();
            while (itr.MoveNext())
            {
                itr.Current.Value.enable = a_bEnable;
            }
        }

        /// <summary>
        /// Enables the named module and disables all others, Temp included. A name that is not
        /// registered leaves every module disabled.
        /// </summary>
        public static void DisableAllModulesExcept(string a_strExceptModuleName)
        {
            var itr = ms_dictModule.GetEnumerator();
            while (itr.MoveNext())
            {
                if (itr.Current.Key != a_strExceptModuleName)
                {
                    itr.Current.Value.enable = false;
                }
                else
                {
                    itr.Current.Value.enable = true;
                }
            }
        }

        /// <summary>
        /// An unregistered name is reported through Error and nothing else is printed. Example:
        /// LogEx("Net", "x={0}", 5) prints "【Net】x=5".
        /// </summary>
        public static void LogEx(string a_strModuleName, string a_str, params object[] a_params)
        {
            Module module = null;
            ms_dictModule.TryGetValue(a_strModuleName, out module);
            if (module == null)
            {
                Error(@"打印日志，模块名：{0}未注册", a_strModuleName);
                return;
            }
            if (module.enable)
            {
                string moduleName = string.Format(_GetColorFormat(ELogColor.Aqua), module.name);
                string content = string.Format(module.colorFormat, a_str);
                a_str = moduleName + content;
                // Omitting the params gives an empty array, not null, so the LogFormat branch runs
                // and literal braces in the text must be doubled. Only an explicit null reaches
                // Debug.Log.
                if (a_params == null)
                {
                    Debug.Log(a_str);
                }
                else
                {
                    Debug.LogFormat(a_str, a_params);
                }
            }
        }

        public static void Log(string a_str, params object[] a_params)
        {
            if (ms_tempModule.enable)
            {
                string moduleName = string.Format(_GetColorFormat(ELogColor.Aqua), ms_tempModule.name);
                string content = string.Format(ms_tempModule.colorFormat, a_str);
                a_str = moduleName + content;
                if (a_params == null)
                {
                    Debug.Log(a_str);
                }
                else
                {
                    Debug.LogFormat(a_str, a_params);
                }
            }
        }

        /// <summary>
        /// Has no null check, so the text is always used as a format string.
        /// </summary>
        public static void Warning(string a_str, params object[] a_params)
        {
            Debug.LogWarningFormat(a_str, a_params);
        }

        public static void Error(string a_str, params object[] a_params)
        {
            if (a_params == null)
            {
                Debug.LogError(a_str);
            }
            else
            {
                Debug.LogErrorFormat(a_str, a_params);
            }
        }

        private static string _GetColorFormat(ELogColor a_eLogColor)
        {
            return "{0}";
        }
    }
}
