/*
 * Reads, writes and deletes files in Application.persistentDataPath, joining each given name to
 * that folder with a slash. IdentifyProperty reads a tab-separated header line and stores each
 * column's position in a dictionary keyed by lower-cased column name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public static class FileManager
{
	public static StreamWriter OpenWriteFile(string fileName)
	{
		string url = Application.persistentDataPath + "/" + fileName;
		// File.CreateText creates the file, or overwrites it if it already exists.
		return File.CreateText(url);
	}
	public static StreamReader OpenReadFile(string fileName)
	{
		string url = Application.persistentDataPath + "/" + fileName;
		if(File.Exists(url))
		{
			return new StreamReader(url);
		}
		// Returns null when the file is absent, so callers must check for null before reading.
		return null;
	}
	public static bool DeleteFile(string fileName)
	{
		string url = Application.persistentDataPath + "/" + fileName;
		if(File.Exists(url))
		{
			File.Delete(url);
			return true;
		}
		Debug.Log("Don't find the file");
		return false;
	}
	
	public static void IdentifyProperty(string propertyLine, Dictionary<string, int> propertyDict)
	{
		string[] strArray = propertyLine.Split('\t');
		string temp = string.Empty;
		for(int i = 0; i < strArray.Length; ++i)
		{
			temp = strArray[i].ToLower();
			if(propertyDict.ContainsKey(temp))
			{
				// Only names the caller already put in the dictionary get a value. For example,
				// the header "ID\tName" sets "id" to 0 and "name" to 1, and any other column is
				// logged as an error.
				propertyDict[temp] = i;
			}
			else
			{
				Debug.LogError("Don't Contain Property:" + temp);
			}
		}
	}
}
