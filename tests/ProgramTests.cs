/*
 * Writes a small GeoJSON FeatureCollection into a fresh temporary folder and runs the ReadJson
 * entry point on it, together with a TSV found beside the test binaries. It then checks the CSV
 * file written for each prefecture code. Each CSV has a header line followed by one line per point
 * of a single outer ring.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ReadJson.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Builds one Polygon feature; rings is raw JSON text for its coordinate rings, outer ring
        /// first, spliced in without escaping.
        /// </summary>
        private static string Feature(int pref, string name, string rings)
        {
            return "{\"type\":\"Feature\",\"properties\":{\"pref\":" + pref + ",\"name\":\"" + name
                + "\"},\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[" + rings + "]}}";
        }

        [Fact]
        public void WritesOuterRingOfLongestFeatureOfEachPrefecture()
        {
            // Relative paths, both the input file and the CSV outputs, resolve inside this new
            // empty folder.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            File.WriteAllLines("in.geojson", new[]
            {
                "{\"type\":\"FeatureCollection\",\"features\":[",
                Feature(13, "東京都", "[[139,35],[140,35],[139,35]]") + ",",
                Feature(13, "東京都", "[[139,35],[141,35],[141,37],[139,35]],[[139.5,35.5],[140,36],[139.5,35.5]]") + ",",
                Feature(13, "東京都", "[[139,35],[141,36],[139,35]]") + ",",
                Feature(47, "沖縄県", "[[127.5,26],[128,26.5],[127.5,26]]"),
                "]}"
            });

            // Invokes the entry point with two arguments: the GeoJSON path and the TSV path.
            Assembly.Load("ReadJson").EntryPoint.Invoke(null, new object[] { new[] { "in.geojson", Path.Combine(AppContext.BaseDirectory, "系番号.tsv") } });

            // Of the three prefecture 13 features, only the second one's outer ring appears, as
            // four points; its inner ring is left out.
            Assert.Equal(new[] { "13,東京都,139.8333333,36", "139,35", "141,35", "141,37", "139,35" }, File.ReadAllLines("13.csv"));
            Assert.Equal(new[] { "47,沖縄県,127.5,26", "127.5,26", "128,26.5", "127.5,26" }, File.ReadAllLines("47.csv"));
        }
    }
}
