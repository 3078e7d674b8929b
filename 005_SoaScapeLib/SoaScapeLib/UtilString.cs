using System;

namespace SoaScapeLib {
    public static class UtilString {
        /// <summary>The first maxLen characters of s (all of s when shorter).</summary>
        public static string UpTo(string s, int maxLen) {
            return s.Length <= maxLen ? s : s.Substring(0, Math.Max(0, maxLen));
        }

        /// <summary>Edit distance: the fewest single-character insertions, deletions and substitutions turning a into b.</summary>
        public static int LevenshteinDistance(this string a, string b) {
            var previous = new int[b.Length + 1];
            var current = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) previous[j] = j;
            for (int i = 1; i <= a.Length; i++) {
                current[0] = i;
                for (int j = 1; j <= b.Length; j++) {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                }
                (previous, current) = (current, previous);
            }
            return previous[b.Length];
        }
    }
}
