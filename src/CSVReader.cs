using System.Collections.Generic;
using UnityEngine;

public static class CSVReader
{
    public static List<List<string>> ReadCSVData(string path, int startRow)
    {
        List<List<string>> rows = new List<List<string>>();
        foreach (string line in Resources.Load<TextAsset>(path).text.Split('\n'))
        {
            // TrimEnd drops the \r of CRLF lines. Blank lines are skipped, so startRow counts only
            // non-empty rows.
            string row = line.TrimEnd();
            if (row.Length > 0)
            {
                rows.Add(new List<string>(row.Split(',')));
            }
        }
        // Throws when there are fewer rows than startRow.
        rows.RemoveRange(0, startRow);
        return rows;
    }
}
