/*
 * Wraps a JsonData tree. Parsed or built values live in jsonData, which print serializes, while
 * scalars copied out of it sit in the typed field that type names. GetField wraps one property in
 * a new JSONObject and widens an INT to LONG or DOUBLE when asked. The getX(name) helpers read the
 * matching field, so a missing or mismatched value yields 0 or null instead of an exception.
 */
using System;
using System.Collections;
using UnityEngine;

public class JSONObject
{
	public enum Type
	{
		NULL,
		STRING,
		INT,
		DOUBLE,
		LONG,
		OBJECT,
		ARRAY,
		BOOL
	}
	public JSONObject.Type type;
	public string str;
	public long ln;
	public double d;
	public bool b;
	public int n;
	public JsonData jsonData = new JsonData();
	public ArrayList list = new ArrayList();
	public ArrayList keys = new ArrayList();
	public JSONObject(JSONObject.Type t)
	{
		this.type = t;
	}
	/// <summary>
	/// Arrays become a list of wrapped elements and objects keep a reference to data, but type
	/// stays NULL for both; only scalars set type and their value field.
	/// </summary>
	public JSONObject(JsonData data)
	{
		if (data.IsArray)
		{
			this.list = new ArrayList(data.Count);
			for (int i = 0; i < data.Count; i++)
			{
				this.list.Add(new JSONObject(data[i]));
			}
		}
		if (data.IsObject)
		{
			this.jsonData = data;
		}
		if (data.IsBoolean)
		{
			this.type = JSONObject.Type.BOOL;
			this.b = (bool)data;
		}
		if (data.IsDouble)
		{
			this.type = JSONObject.Type.DOUBLE;
			this.d = (double)data;
		}
		if (data.IsInt)
		{
			this.type = JSONObject.Type.INT;
			this.n = (int)data;
		}
		if (data.IsLong)
		{
			this.type = JSONObject.Type.LONG;
			this.ln = (long)data;
		}
		if (data.IsString)
		{
			this.type = JSONObject.Type.STRING;
			this.str = (string)data;
		}
	}
	public JSONObject(bool b)
	{
		this.type = JSONObject.Type.BOOL;
		this.b = b;
	}
	public JSONObject(double f)
	{
		this.type = JSONObject.Type.DOUBLE;
		this.d = f;
	}
	public JSONObject(int n)
	{
		this.type = JSONObject.Type.INT;
		this.n = n;
	}
	public JSONObject(string str)
	{
		this.type = JSONObject.Type.STRING;
		this.str = str;
	}
	public JSONObject(long l)
	{
		this.type = JSONObject.Type.LONG;
		this.ln = l;
	}
	public JSONObject()
	{
	}
	public string print()
	{
		return this.jsonData.ToJson();
	}
	private void Start()
	{
	}
	public void AddField(string name, bool val)
	{
		this.jsonData[name] = new JsonData(val);
	}
	public void AddField(string name, double val)
	{
		this.jsonData[name] = new JsonData(val);
	}
	public void AddField(string name, int val)
	{
		this.jsonData[name] = new JsonData(val);
	}
	public void AddField(string name, string val)
	{
		this.jsonData[name] = new JsonData(val);
	}
	public void AddField(string name, long val)
	{
		this.jsonData[name] = new JsonData(val);
	}
	/// <summary>
	/// Only OBJECT or ARRAY values are attached, and they share obj's jsonData; any other type is
	/// ignored.
	/// </summary>
	public void AddField(string name, JSONObject obj)
	{
		if (obj.type == JSONObject.Type.OBJECT)
		{
			this.jsonData[name] = obj.jsonData;
		}
		else if (obj.type == JSONObject.Type.ARRAY)
		{
			this.jsonData[name] = obj.jsonData;
		}
	}
	/// <summary>
	/// Appends to jsonData as an array element; a NULL value is appended as the text "null".
	/// </summary>
	public void Add(JSONObject obj)
	{
		switch (obj.type)
		{
		case JSONObject.Type.OBJECT:
		case JSONObject.Type.ARRAY:
			this.jsonData.Add(obj.jsonData);
			break;
		case JSONObject.Type.BOOL:
			this.jsonData.Add(obj.b);
			break;
		case JSONObject.Type.LONG:
			this.jsonData.Add(obj.ln);
			break;
		case JSONObject.Type.INT:
			this.jsonData.Add(obj.n);
			break;
		case JSONObject.Type.DOUBLE:
			this.jsonData.Add(obj.d);
			break;
		case JSONObject.Type.STRING:
			this.jsonData.Add(obj.str);
			break;
		case JSONObject.Type.NULL:
			this.jsonData.Add("null");
			break;
		}
	}
	/// <summary>
	/// Replaces jsonData with the parsed tree and, for a top-level array, also fills list; type is
	/// not changed.
	/// </summary>
	public void ParseJson(string json_text)
	{
		this.jsonData = JsonMapper.ToObject(json_text);
		if (this.jsonData.IsArray)
		{
			this.list = new ArrayList(this.jsonData.Count);
			for (int i = 0; i < this.jsonData.Count; i++)
			{
				this.list.Add(new JSONObject(this.jsonData[i]));
			}
		}
	}
	public JSONObject GetValue(JSONObject.Type t = JSONObject.Type.NULL)
	{
		if (t == JSONObject.Type.LONG)
		{
			if (t == this.type)
			{
				return this;
			}
			if (this.type == JSONObject.Type.INT)
			{
				return new JSONObject((long)this.n);
			}
		}
		return this;
	}
	/// <summary>
	/// An absent or null property, or any exception from the lookup, gives a new empty JSONObject,
	/// so callers read 0 or null rather than failing.
	/// </summary>
	public JSONObject GetField(string name, JSONObject.Type type = JSONObject.Type.NULL)
	{
		JSONObject result;
		try
		{
			if (this.jsonData[name] != null)
			{
				JSONObject jsonObject = new JSONObject(this.jsonData[name]);
				// When {"id": 5} is read as LONG, the value arrives as INT and is rebuilt as a
				// LONG 5; DOUBLE is widened the same way. Any other requested type returns the
				// value as parsed.
				if (type == JSONObject.Type.LONG)
				{
					if (type == jsonObject.type)
					{
						return jsonObject;
					}
					if (jsonObject.type == JSONObject.Type.INT)
					{
						return new JSONObject((long)jsonObject.n);
					}
				}
				else if (type == JSONObject.Type.DOUBLE)
				{
					if (type == jsonObject.type)
					{
						return jsonObject;
					}
					if (jsonObject.type == JSONObject.Type.INT)
					{
						return new JSONObject((double)jsonObject.n);
					}
				}
				result = jsonObject;
			}
			else
			{
				result = new JSONObject();
			}
		}
		catch (Exception)
		{
			Debugger.print("json GetField error==" + name);
			result = new JSONObject();
		}
		return result;
	}
	public int getInt()
	{
		return this.n;
	}
	/// <summary>
	/// An INT-typed object has ln 0, so its n is returned instead; a LONG 0 and an INT 0 both give
	/// 0.
	/// </summary>
	public long getLong()
	{
		if (this.ln != 0L)
		{
			return this.ln;
		}
		if (this.ln == 0L && this.n != 0)
		{
			return this.n;
		}
		return this.ln;
	}
	/// <summary>
	/// Reads only d, so an INT-typed value gives 0 here; getFloat(name) widens it first.
	/// </summary>
	public float getFloat()
	{
		return (float)this.d;
	}
	public string getStr()
	{
		return this.str;
	}
	/// <summary>
	/// If the property holds a LONG, n is unset and this returns 0.
	/// </summary>
	public int getInt(string pPropertyName)
	{
		return this.GetField(pPropertyName, JSONObject.Type.INT).n;
	}
	public long getLong(string pPropertyName)
	{
		return this.GetField(pPropertyName, JSONObject.Type.LONG).ln;
	}
	public float getFloat(string pPropertyName)
	{
		return (float)this.GetField(pPropertyName, JSONObject.Type.DOUBLE).d;
	}
	public string getStr(string pPropertyName)
	{
		return this.GetField(pPropertyName, JSONObject.Type.STRING).str;
	}
}
