using System.Collections.Generic;
using System.Globalization;

namespace TestProject
{
    /// <summary>
    /// The code passes its Chinese UI text as the key. Under a Chinese UI culture the key is shown
    /// as it is; otherwise its English text, or the key itself where there is none.
    /// </summary>
    static class StringMap
    {
        static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            { "红色", "Red" },
            { "绿色", "Green" },
            { "蓝色", "Blue" },
            { "青色", "Cyan" },
            { "紫色", "Purple" },
            { "黄色", "Yellow" },
            { "黑色", "Black" },
            { "白色", "White" },
        };

        public static string GetResourceString(string key)
        {
            string text;
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" || !English.TryGetValue(key, out text))
            {
                return key;
            }
            return text;
        }
    }
}
