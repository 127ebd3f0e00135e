/*
 * Loads localized strings from language.xml under the streaming assets path into an id-to-text
 * dictionary and formats them on request. LoadLanguage must run as a coroutine and finish before
 * lookups find anything; until then, every getL yields empty text. A lookup turns literal
 * backslash-n pairs into line breaks and fills {0}-style placeholders through ReplaceUtl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;

public class LanguageMgr
{
    private static LanguageMgr _instance;
	public Dictionary<string, string> languageDic = new Dictionary<string, string>();
    public static LanguageMgr instance
    {
        get
        {
            // Created on first access, so parseLanguage fills the one shared dictionary.
            if (_instance == null)
            {
                _instance = new LanguageMgr();
            }
            return _instance;
        }
    }

    private static string path = string.Empty;
    public static IEnumerator LoadLanguage()
    {
        path = Common.streamingAssetsPath + "/language.xml";
        WWW www = new WWW(path);
        yield return www;
		instance.parseLanguage(www);
    }

    private void parseLanguage(WWW www)
    {
	  	XmlDocument xml = new XmlDocument();
	  	xml.XmlResolver = null;
	  	string resText = www.text;
	  	//解析前 过滤掉 注释
		MatchCollection commentMatches = Regex.Matches(resText, "<!--[\\s\\S]*?-->");
		// Each comment is removed so that only elements remain under config, since the loop below
		// casts every child to XmlElement.
		foreach(Match match in commentMatches)
		{
			resText = resText.Replace(match.Value, string.Empty);
		}

	  	xml.LoadXml(resText);
		XmlNodeList list = xml.SelectSingleNode("config").ChildNodes;

		foreach(XmlElement element in list)
		{	
	    	// A repeated id makes Dictionary.Add throw, which stops the parse at that entry.
	    	languageDic.Add(element.GetAttribute("id"), element.InnerText);
		}
    }


    public string getL(string id)
    {
        return getL(id, new object[]{});
    }
    public string getL(string id, object replaceStr1 = null)
    {
        return getL(id, new object[] { replaceStr1 });
    }
    public string getL(string id, object replaceStr1 = null, object replaceStr2 = null)
    {
        return getL(id, new object[] { replaceStr1, replaceStr2 });
    }
    public string getL(string id, object replaceStr1 = null, object replaceStr2 = null, object replaceStr3 = null)
    {
        return getL(id, new object[] { replaceStr1, replaceStr2, replaceStr3 });
    }
    public string getL(string id, object replaceStr1 = null, object replaceStr2 = null, object replaceStr3 = null, object replaceStr4 = null)
    {
        return getL(id, new object[] { replaceStr1, replaceStr2, replaceStr3, replaceStr4 });
    }


    public string getL(string id, object[] replaceArr)
    {
        string result = string.Empty;
        // A missing id leaves result null, and it becomes empty text below.
        languageDic.TryGetValue(id, out result);
        if (result == null)
        {
            result = string.Empty;
        }
        result = result.Replace("\\n", "\n");
        result = App.ins.utlMgr.replaceUtl.replace(result, replaceArr);
        return result;
    }


}
