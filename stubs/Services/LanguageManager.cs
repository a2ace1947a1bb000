// Stand-in for the SmartLocalization package: reads key=value lines from the language file shipped
// with the main code under src/Resources/.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private static LanguageManager instance;
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new LanguageManager();
                    foreach(string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "language.txt")))
                    {
                        int split = line.IndexOf('=');
                        if(split > 0)
                            instance.texts[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
                return instance;
            }
        }

        public string GetTextValue(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
