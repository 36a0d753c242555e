/*
 * Reads a GeoJSON file line by line and keeps, for each integer "pref" property, the longest line.
 * It then loads per-key origin values from a TSV and writes one CSV per key: a header row, then
 * the coordinate pairs taken from the first element of that feature's coordinates.
 */
using Codeplex.Data;
using System;
using System.Collections.Generic;
using System.IO;

namespace ReadJson
{
    class Program
    {
        static void Main(string[] args)
        {
            //元データ
            //https://adminbndry.jp/ja/downloadpre
            string jsonFile = args.Length > 0 ? args[0] : @"C:\Users\dravidex\Desktop\都道府県ベクトルデータ\prefectures.geojson";

            string[] lines = System.IO.File.ReadAllLines(jsonFile);
            Dictionary<int, string> dict = new Dictionary<int, string>();

            for (int i = 1; i < lines.Length - 1; i++) // 一行目と最終行に余計な文字
            {
                dynamic jsons = DynamicJson.Parse(lines[i]);

                //整数値を格納する
                int pref = (int)(jsons["properties"]["pref"]);

                //登録されてないとき
                if (!dict.ContainsKey(pref))
                {
                    dict.Add(pref, lines[i]);
                }
                else
                {
                    //より頂点数が多いやつを採用する
                    if (dict[pref].Length < lines[i].Length)
                    {
                        dict[pref] = lines[i];
                    }
                }
            }

            string pathToTSV = args.Length > 1 ? args[1] : @"C:\Users\dravidex\Desktop\都道府県ベクトルデータ\系番号.tsv";
            // Indexed directly by key, so keys must lie in 0 to 47; a key with no TSV row keeps
            // origin 0.0.
            var originX = new double[48];
            var originY = new double[48];
            var tsvLines = System.IO.File.ReadAllLines(pathToTSV);
            // Row 0 is the header; rows 1 to 47 hold one prefecture each.
            for (int i = 1; i < 48; i++)
            {
                var items = tsvLines[i].Split('\t');
                var pref = Convert.ToInt32(items[0]);
                // Columns 3 and 4 are parsed with the current culture's number format.
                var x = Convert.ToDouble(items[3]);
                var y = Convert.ToDouble(items[4]);
                originX[pref] = x;
                originY[pref] = y;
            }

            foreach (var key in dict.Keys)
            {
                dynamic jsons = DynamicJson.Parse(dict[key]);

                object[] value = (object[])(jsons["geometry"]["coordinates"])[0];
                string prefname = jsons["properties"]["name"];
                List<string> list = new List<string>();
                // The header writes the Y origin before the X origin, the reverse of the point
                // rows below.
                list.Add($"{key},{prefname},{originY[key]},{originX[key]}");

                for (int i = 0; i < value.Length; i++)
                {
                    // Each point is re-parsed from its JSON text so that its two numbers can be
                    // read as doubles.
                    dynamic point = DynamicJson.Parse(value[i].ToString());
                    double pointX = point[0];
                    double pointY = point[1];
                    list.Add($"{pointX},{pointY}");
                }
                // Written to the working directory as, for example, 13.csv, replacing any existing
                // file.
                File.WriteAllLines($"{key}.csv", list.ToArray());
            }
        }
    }
}
