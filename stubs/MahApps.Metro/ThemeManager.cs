// Stand-in for the MahApps.Metro toolkit, which is not served here: the theme and accent are only
// the names of the style dictionaries that the application merges.
using System;
using System.IO;
using System.Windows;

namespace MahApps.Metro
{
    public class Accent
    {
        public string Name { get; set; }
    }

    public class AppTheme
    {
        public string Name { get; set; }
    }

    public static class ThemeManager
    {
        private const string AccentsFolder = "Styles/Accents/";

        public static Accent GetAccent(string name)
        {
            return new Accent { Name = name };
        }

        public static Tuple<AppTheme, Accent> DetectAppStyle()
        {
            return DetectAppStyle(Application.Current);
        }

        public static Tuple<AppTheme, Accent> DetectAppStyle(Application app)
        {
            AppTheme theme = null;
            Accent accent = null;
            foreach (ResourceDictionary dictionary in app.Resources.MergedDictionaries)
            {
                string name = StyleName(dictionary);
                if (name == null) { continue; }
                if (IsTheme(name)) { theme = new AppTheme { Name = name }; }
                else { accent = GetAccent(name); }
            }
            return Tuple.Create(theme, accent);
        }

        public static void ChangeAppStyle(Application app, Accent accent, AppTheme theme)
        {
            var dictionaries = app.Resources.MergedDictionaries;
            for (int i = 0; i < dictionaries.Count; i++)
            {
                string name = StyleName(dictionaries[i]);
                if (name == null) { continue; }
                string newName = IsTheme(name) ? theme.Name : accent.Name;
                dictionaries[i] = new ResourceDictionary { Source = new Uri("pack://application:,,,/MahApps.Metro;component/" + AccentsFolder + newName + ".xaml") };
            }
        }

        // The name of a merged Styles/Accents/<name>.xaml dictionary, or null for any other.
        private static string StyleName(ResourceDictionary dictionary)
        {
            string source = dictionary.Source?.OriginalString ?? "";
            return source.Contains(AccentsFolder) ? Path.GetFileNameWithoutExtension(source) : null;
        }

        private static bool IsTheme(string name)
        {
            return name.StartsWith("Base");
        }
    }
}
