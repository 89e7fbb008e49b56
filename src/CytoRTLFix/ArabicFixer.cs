using System.Collections.Generic;
using System.Text;

namespace CytoRTLFix
{
    // Readies Arabic text for a left-to-right text renderer: the harakat are taken out (TashkeelLocation), each letter
    // gets its contextual presentation form (ArabicTable's isolated form + 1 final, + 2 initial, + 3 medial), Lam-Alef
    // becomes its ligature, the harakat go back, and the line is reversed with runs of Latin letters and digits kept in
    // their own order. Text without Arabic letters comes back unchanged.
    internal static class ArabicFixer
    {
        const int Hamza = (int)IsolatedArabicLetters.Hamza, Lam = (int)IsolatedArabicLetters.Lam;

        // Letters that join only to the letter before them (Hamza joins to none).
        static readonly HashSet<int> rightJoining = new HashSet<int>
        {
            (int)IsolatedArabicLetters.Alef, (int)IsolatedArabicLetters.AlefHamza, (int)IsolatedArabicLetters.AlefMaksoor,
            (int)IsolatedArabicLetters.AlefMad, (int)IsolatedArabicLetters.WawHamza, (int)IsolatedArabicLetters.TaMarboota,
            (int)IsolatedArabicLetters.Dal, (int)IsolatedArabicLetters.Thal, (int)IsolatedArabicLetters.Ra2,
            (int)IsolatedArabicLetters.Zeen, (int)IsolatedArabicLetters.Waw, (int)IsolatedArabicLetters.PersianZe
        };

        // The isolated Lam-Alef ligature for each Alef (the final form follows it).
        static readonly Dictionary<int, char> lamAlef = new Dictionary<int, char>
        {
            { (int)IsolatedArabicLetters.AlefMad, '\uFEF5' }, { (int)IsolatedArabicLetters.AlefHamza, '\uFEF7' },
            { (int)IsolatedArabicLetters.AlefMaksoor, '\uFEF9' }, { (int)IsolatedArabicLetters.Alef, '\uFEFB' }
        };

        const char Dropped = '\uFFFF';

        static bool IsTashkeel(char c)
        {
            return c >= '\u064B' && c <= '\u0652';
        }

        static bool IsLatin(char c)
        {
            return char.IsLetterOrDigit(c) && c < '\u0590';
        }

        internal static string Fix(string text)
        {
            List<TashkeelLocation> marks = new List<TashkeelLocation>();
            StringBuilder plain = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (IsTashkeel(text[i]))
                    marks.Add(new TashkeelLocation { tashkeel = text[i], position = i });
                else
                    plain.Append(text[i]);
            }

            int n = plain.Length;
            int[] iso = new int[n];
            bool[] arabic = new bool[n];
            bool any = false;
            for (int i = 0; i < n; i++)
            {
                iso[i] = ArabicTable.ArabicMapper.Convert(plain[i]);
                arabic[i] = iso[i] != plain[i];
                any |= arabic[i];
            }
            if (!any)
                return text;

            List<char> shaped = new List<char>(text.Length);
            for (int i = 0; i < n; i++)
            {
                if (!arabic[i])
                {
                    shaped.Add(plain[i]);
                    continue;
                }
                bool prev = i > 0 && JoinsNext(iso[i - 1], arabic[i - 1]) && iso[i] != Hamza;
                char ligature;
                if (iso[i] == Lam && i + 1 < n && arabic[i + 1] && lamAlef.TryGetValue(iso[i + 1], out ligature))
                {
                    shaped.Add((char)(ligature + (prev ? 1 : 0)));
                    shaped.Add(Dropped);
                    i++;
                    continue;
                }
                bool next = i + 1 < n && JoinsNext(iso[i], true) && arabic[i + 1] && iso[i + 1] != Hamza;
                shaped.Add((char)(iso[i] + (prev && next ? 3 : next ? 2 : prev ? 1 : 0)));
            }

            foreach (TashkeelLocation mark in marks)
                shaped.Insert(mark.position, mark.tashkeel);
            shaped.RemoveAll(c => c == Dropped);

            StringBuilder result = new StringBuilder(shaped.Count);
            for (int end = shaped.Count; end > 0;)
            {
                int start = end - 1;
                while (start > 0 && (IsTashkeel(shaped[start]) || IsLatin(shaped[start]) && IsLatin(shaped[start - 1])))
                    start--;
                for (int k = start; k < end; k++)
                    result.Append(shaped[k]);
                end = start;
            }
            return result.ToString();
        }

        static bool JoinsNext(int isolated, bool arabic)
        {
            return arabic && isolated != Hamza && !rightJoining.Contains(isolated);
        }
    }
}
