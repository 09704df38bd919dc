/*
 * The saved terminals, kept as JSON in settings.json beside the program. A missing file loads as no
 * terminals; Save replaces the terminal with the same Id, or adds it, and writes the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PelraVik.Model;

public class Setting
{
    private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");

    public List<PosData> Data { get; set; } = new List<PosData>();

    public static Setting Load()
    {
        return File.Exists(FilePath) ? JsonSerializer.Deserialize<Setting>(File.ReadAllText(FilePath)) : new Setting();
    }

    public void Save(PosData posData)
    {
        var index = Data.FindIndex(x => x.Id == posData.Id);
        if (index < 0)
            Data.Add(posData);
        else
            Data[index] = posData;

        File.WriteAllText(FilePath, JsonSerializer.Serialize(this, new JsonSerializerOptions { WriteIndented = true }));
    }
}
