/*
 * Holds a four-part game version (main, sub, data, code), built from its parts, as Newtonsoft.Json
 * does through the marked constructor, or parsed from a dotted string. Versions are ordered by
 * main, then sub, then data number, and the code number plays no part in ordering. ToVersionString
 * writes the dotted form the string constructor reads back.
 */
using System;
using Newtonsoft.Json;

/// <summary>
/// ゲームバージョン
/// </summary>
public class GameVersion : IComparable<GameVersion>
{
    private int _mainVersion;
    private int _codeVersion;
    /// <summary>
    /// These defaults remain only when the string constructor gets input that does not split into
    /// exactly four parts.
    /// </summary>
    private int _subVersion = 3;
    private int _dataVersion = 1;

    [JsonConstructor]
    public GameVersion(int mainVersion, int subVersion, int dataVersion, int codeVersion)
    {
        _mainVersion = mainVersion;
        _subVersion = subVersion;
        _dataVersion = dataVersion;
        _codeVersion = codeVersion;
    }

    /// <summary>
    /// バージョン情報(4桁)からバージョンを生成
    /// example:3.5.4.1
    /// </summary>
    public GameVersion(string version)
    {
        var buf = version.Split('.');

        // Input such as "3.5.4" fails this check and leaves the version at 0.3.1.0.
        if(buf.Length == 4)
        {
            // A part that fails to parse becomes 0, because TryParse sets its out argument to 0 on
            // failure, so "3.x.4.1" gives 3.0.4.1.
            int.TryParse(buf[0], out _mainVersion);
            int.TryParse(buf[1], out _subVersion);
            int.TryParse(buf[2], out _dataVersion);
            int.TryParse(buf[3], out _codeVersion);
        }
    }

    /// <summary>
    /// メインバージョン
    /// 1つ前のバージョンと格納データなどに
    /// 互換性がない場合にアップデート
    /// </summary>
    public int MainVersion { get { return _mainVersion; } }
    
    /// <summary>
    /// サブバージョン
    /// 1つ前のバージョンと格納データに
    /// 下位互換がある場合にアップデート
    /// </summary>
    public int SubVersion  { get { return _subVersion; } }

    /// <summary>
    /// データバージョン
    /// データまわりの構造がアップデートされた場合にアップデート
    /// </summary>
    public int DataVersion { get { return _dataVersion; } }

    /// <summary>
    /// コードバージョン
    /// json化したときに書き出され、[JsonConstructor]で読み戻される
    /// </summary>
    public int CodeVersion { get { return _codeVersion; } }

    /// <summary>
    /// 以下アップデートし忘れ防止方法：
    /// ・ToString関数をアップデート
    /// ・json化したときの値をチェック
    /// </summary>
    public int CompareTo(GameVersion other)
    {
        if (_mainVersion != other._mainVersion)
            return _mainVersion - other._mainVersion;
        else if (_subVersion != other._subVersion)
            return _subVersion - other._subVersion;

        return _dataVersion - other._dataVersion;
    }

    /// <summary>
    /// バージョン情報を比較する
    /// </summary>
    public static int Compare(string version1, string version2)
    {
        // Malformed strings are compared by the fallback values the parsing constructor leaves.
        GameVersion v1 = new GameVersion(version1);
        GameVersion v2 = new GameVersion(version2);

        return v1.CompareTo(v2);
    }

    public override string ToString()
    {
        return _mainVersion + ":" + _subVersion + ":" + _dataVersion + ":" + _codeVersion;
    }

    public string ToVersionString()
    {
        return _mainVersion + "." + _subVersion + "." + _dataVersion + "." + _codeVersion;
    }
}
