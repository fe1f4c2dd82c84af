/*
 * Reads typed values out of a JObject with fallbacks, and converts lists and dictionaries to and
 * from JArray form. Dictionaries are written as an array of objects holding "Key" and "Value"
 * properties, and DeserializeDictionary reads that same shape back.
 */
using System.Collections.Generic;

namespace Newtonsoft.Json.Linq
{
	public static class JHelper
	{
		public delegate T CustomDeserialize<T>(JObject jObj);

		public static T GetProperty<T>(JObject jObj, string propertyName, T defaultValue)
		{
			T result = defaultValue;
			if (jObj != null)
			{
				JToken jToken = jObj[propertyName];
				// The fallback is kept only when jObj is null or the property is absent.
				if (jToken != null)
				{
					result = jObj.Value<T>(propertyName);
				}
			}
			return result;
		}

		public static T GetCustomProperty<T>(JObject jObj, string propertyName, T defaultValue) where T : JSerializeBase
		{
			JObject jObject = jObj[propertyName] as JObject;
			if (jObject != null)
			{
				// Fills the caller's instance in place; that same instance is returned whether or
				// not the property was found.
				defaultValue.Deserialize(jObject);
			}
			return defaultValue;
		}

		public static T GetCommonProperty<T>(JObject jObj, string propertyName)
		{
			JToken jToken = jObj[propertyName];
			// A missing property yields default(T), such as 0 for int.
			return (jToken != null) ? jToken.ToObject<T>() : default(T);
		}

		public static List<T> GetListProperty<T>(JObject jObj, string propertyName)
		{
			JArray jArray = jObj[propertyName] as JArray;
			var list = new List<T>();
			// A missing or non-array property gives an empty list, not null.
			if (jArray != null)
			{
				list.AddRange(jArray.Values<T>());
			}
			return list;
		}

		public static JArray SerializeCustomList<T>(IEnumerable<T> list) where T : JSerializeBase
		{
			JArray jArray = new JArray();
			foreach (T item in list)
			{
				// Null items are skipped, so the array can be shorter than the input.
				if (item != null)
				{
					jArray.Add(item.Serialize());
				}
			}
			return jArray;
		}

		public static JArray SerializeDictionary<K, V>(Dictionary<K, V> dic)
		{
			JArray jArray = new JArray();
			foreach (var item in dic)
			{
				var jObject = new JObject();
				// Each pair becomes an object such as {"Key":1,"Value":"a"}.
				jObject["Key"] = new JValue(item.Key);
				jObject["Value"] = JToken.FromObject(item.Value);
				jArray.Add(jObject);
			}
			return jArray;
		}

		public static Dictionary<K, V> DeserializeDictionary<K, V>(JArray jArr, CustomDeserialize<V> customDeserializeFunction = null)
		{
			var dictionary = new Dictionary<K, V>();
			if (jArr == null)
			{
				return dictionary;
			}
			foreach (JToken item in jArr)
			{
				JObject jObject = item as JObject;
				if (jObject != null)
				{
					JToken keyToken = jObject["Key"];
					JToken valueToken = jObject["Value"];
					// Entries lacking either property are skipped.
					if (keyToken != null && valueToken != null)
					{
						K key = jObject.Value<K>("Key");
						V value = default(V);
						// Scalars convert directly. Objects need the callback, and arrays, or
						// objects without a callback, store default(V).
						if (valueToken is JValue)
						{
							value = jObject.Value<V>("Value");
						}
						else
						{
							JObject valueObject = valueToken as JObject;
							if (customDeserializeFunction != null && valueObject != null)
							{
								value = customDeserializeFunction(valueObject);
							}
						}
						// Dictionary.Add throws if two entries share a key.
						dictionary.Add(key, value);
					}
				}
			}
			return dictionary;
		}
	}
}
