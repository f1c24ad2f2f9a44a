using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the saved wins (a DataBaseClass) as JSON in a file under persistentDataPath. GetData gives
/// null while nothing has been saved.
/// </summary>
public static class DataBaseWork {

	static string FilePath {
		get { return Path.Combine (Application.persistentDataPath, "DataBase.json"); }
	}

	public static void SaveData(DataBaseClass dataBase){
		File.WriteAllText (FilePath, JsonUtility.ToJson (dataBase));
	}

	public static DataBaseClass GetData(){
		if (!File.Exists (FilePath)) {
			return null;
		}
		return JsonUtility.FromJson<DataBaseClass> (File.ReadAllText (FilePath));
	}
}
