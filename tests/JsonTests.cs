/*
 * Tests GameVersion's parsing, ordering, printing and JSON round trip, and JHelper's reading and
 * writing of JSON, using Item, a minimal JSerializeBase with one level property.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

public class JsonTests
{
    private class Item : JSerializeBase
    {
        public int level;

        public override JObject Serialize()
        {
            return new JObject { ["level"] = level };
        }

        public override void Deserialize(JObject jObj)
        {
            level = jObj.Value<int>("level");
        }
    }

    [Fact]
    public void VersionParsesComparesPrintsAndRoundTripsThroughJson()
    {
        GameVersion version = new GameVersion("3.5.4.1");
        // ToString joins the parts with colons, ToVersionString with dots.
        Assert.Equal("3:5:4:1", version.ToString());
        Assert.Equal("3.5.4.1", version.ToVersionString());
        Assert.True(version.CompareTo(new GameVersion("3.6.0.0")) < 0);
        Assert.True(GameVersion.Compare("4.0.0.0", "3.9.9.9") > 0);
        string json = JsonConvert.SerializeObject(version);
        Assert.Equal("3.5.4.1", JsonConvert.DeserializeObject<GameVersion>(json).ToVersionString());
    }

    [Fact]
    public void VersionTextRulesAndCompareWithoutCode()
    {
        Assert.Equal("0.3.1.0", new GameVersion("3.5.4").ToVersionString());
        // A part that isn't a number reads as 0.
        Assert.Equal("3.0.4.1", new GameVersion("3.x.4.1").ToVersionString());
        Assert.Equal(0, GameVersion.Compare("9:9:9:9", "0.3.1.0"));
        // Compare looks only at the first three parts, so versions differing only in the fourth
        // compare equal.
        Assert.Equal(0, GameVersion.Compare("3.5.4.1", "3.5.4.9"));
        Assert.True(GameVersion.Compare("3.5.3.9", "3.5.4.0") < 0);
    }

    [Fact]
    public void HelperReadsScalarsObjectsAndLists()
    {
        JObject jObj = JObject.Parse("{'name':'hero','item':{'level':7},'stats':{'hp':10},'tags':['a','b']}");
        Assert.Equal("hero", JHelper.GetProperty(jObj, "name", "none"));
        Assert.Equal("none", JHelper.GetProperty(jObj, "missing", "none"));
        // A missing key and a null object both give the default passed in.
        Assert.Equal("none", JHelper.GetProperty<string>(null, "name", "none"));
        Item item = new Item();
        // The instance passed in is filled and returned, not replaced.
        Assert.Same(item, JHelper.GetCustomProperty(jObj, "item", item));
        Assert.Equal(7, item.level);
        // GetCommonProperty converts the value to the type asked for, such as a dictionary, a
        // JObject or a string, and gives null for a missing JObject.
        Assert.Equal(10, JHelper.GetCommonProperty<Dictionary<string, int>>(jObj, "stats")["hp"]);
        Assert.Equal(10, JHelper.GetCommonProperty<JObject>(jObj, "stats").Value<int>("hp"));
        Assert.Null(JHelper.GetCommonProperty<JObject>(jObj, "missing"));
        Assert.Equal("hero", JHelper.GetCommonProperty<string>(jObj, "name"));
        Assert.Equal(new[] { "a", "b" }, JHelper.GetListProperty<string>(jObj, "tags"));
        // A missing list gives an empty list, not null.
        Assert.Empty(JHelper.GetListProperty<string>(jObj, "missing"));
    }

    [Fact]
    public void HelperWritesListsAndDictionariesThatReadBack()
    {
        JArray list = JHelper.SerializeCustomList(new[] { new Item { level = 1 }, null, new Item { level = 2 } });
        // The null entry is left out of the array.
        Assert.Equal("[{\"level\":1},{\"level\":2}]", list.ToString(Formatting.None));

        var scores = new Dictionary<string, int> { { "gold", 100 }, { "gems", 5 } };
        Assert.Equal(scores, JHelper.DeserializeDictionary<string, int>(JHelper.SerializeDictionary(scores)));

        // Values stored as JObjects are turned back into Items by the converter passed in; without
        // one, the Item value comes back null.
        JArray items = JHelper.SerializeDictionary(new Dictionary<int, JObject> { { 1, new Item { level = 3 }.Serialize() } });
        Dictionary<int, Item> read = JHelper.DeserializeDictionary<int, Item>(items, o =>
        {
            Item i = new Item();
            i.Deserialize(o);
            return i;
        });
        Assert.Equal(3, read[1].level);
        Assert.Null(JHelper.DeserializeDictionary<int, Item>(items)[1]);

        JArray repeated = JArray.Parse("[{'Key':'a','Value':1},{'Key':'a','Value':2}]");
        // Duplicate keys throw ArgumentException rather than overwrite the earlier entry.
        Assert.Throws<ArgumentException>(() => JHelper.DeserializeDictionary<string, int>(repeated));
    }
}
