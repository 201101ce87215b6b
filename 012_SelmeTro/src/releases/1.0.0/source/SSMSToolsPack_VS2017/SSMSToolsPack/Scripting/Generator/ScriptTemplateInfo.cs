/*
 * Stores one snippet's values, fixed at construction except the timestamp, and ToXml renders them
 * as an ssmsSnippet element: content as ShortCut, description as Text, the flag as IgnoreCase, id
 * as Type and the timestamp as LastEdit.
 */
using System;


internal sealed class ConfigItem
{
	private string _content;
	private string _description;
	private bool _isLocked;
	private string _id;
	private DateTime? _lastModifiedDateTime;

	/// <summary>
	/// Passes an empty id and no timestamp, so ToXml emits empty Type and LastEdit elements.
	/// </summary>
	public ConfigItem(string content, string description, bool isLocked) : this(content, description, isLocked, "", null)
	{
	}

	public ConfigItem(string content, string description, bool isLocked, string id, DateTime? lastModifiedDateTime)
	{
		SetTitle(content);
		SetCategory(description);
		SetEnabled(isLocked);
		SetNote(id);
		SetExpiry(lastModifiedDateTime);
	}

	public string GetTitle()
	{
		return _content;
	}

	private void SetTitle(string value)
	{
		_content = value;
	}

	public string GetCategory()
	{
		return _description;
	}

	private void SetCategory(string value)
	{
		_description = value;
	}

	public bool IsEnabled()
	{
		return _isLocked;
	}

	private void SetEnabled(bool value)
	{
		_isLocked = value;
	}

	public string GetNote()
	{
		return _id;
	}

	private void SetNote(string value)
	{
		_id = value;
	}

	public DateTime? GetExpiry()
	{
		return _lastModifiedDateTime;
	}

	public void SetExpiry(DateTime? value)
	{
		_lastModifiedDateTime = value;
	}

	public string ToXml() 
	{
		string timeStampStr = "";
		// Without a timestamp LastEdit stays empty; otherwise it holds the tick count, so one day
		// after DateTime.MinValue gives 864000000000.
		if (GetExpiry().HasValue)
		{
			timeStampStr = GetExpiry().Value.Ticks.ToString();
		}            
		// Escaping keeps characters such as < and & from breaking the markup; the bool prints as
		// True or False, and the literal's indentation is kept in the output.
		System.String rv = string.Format(@"<ssmsSnippet>
						<ShortCut>{0}</ShortCut>
						<Text>{1}</Text>
						<IgnoreCase>{2}</IgnoreCase>
						<Type>{3}</Type>
                        <LastEdit>{4}</LastEdit>
					</ssmsSnippet>", System.Security.SecurityElement.Escape(this.GetTitle()), System.Security.SecurityElement.Escape(this.GetCategory()), this.IsEnabled(), System.Security.SecurityElement.Escape(this.GetNote()), timeStampStr);
		return rv;
	}
}
