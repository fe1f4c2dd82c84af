namespace Newtonsoft.Json.Linq
{
	// Base of the game's JSON-backed classes, which JHelper writes and fills.
	public abstract class JSerializeBase
	{
		public abstract JObject Serialize();

		// Fills this instance itself from the object.
		public abstract void Deserialize(JObject jObj);
	}
}
