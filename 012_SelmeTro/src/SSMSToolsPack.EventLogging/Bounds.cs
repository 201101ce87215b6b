/*
 * Stores three long values and derives a fourth, Range, as Max minus Min when read; Describe turns
 * all four into labelled text lines, and ToDictionary returns an empty map that subclasses can
 * override.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The class is abstract, so only subclasses can be created, and both report methods are virtual so
/// they can be replaced.
/// </summary>
public abstract class Bounds
{
    private long _ParseAndCompileCpuTime;
    private long _ParseAndCompileElaspedTime;
    private long _execution_duration_ms;

    public Int64 Max
    { 
        get 
        { 
        	long ReturnValue = _ParseAndCompileCpuTime;
        	return ReturnValue; 
        } 
        
        set 
        { 
        	    _ParseAndCompileCpuTime = value;
        } 
    }
    
    public Int64 Min
    { 
        get
        { 
        	long ReturnValue = _ParseAndCompileElaspedTime;
        	return ReturnValue; 
        } 
        
        set 
        { 
        	    _ParseAndCompileElaspedTime = value;
        } 
    }
    
    public Int64 Range
    { 
        get 
        { 
        	// Range is worked out on every read and never stored; for example, Max 500 and Min 120
        	// give 380.
        	long ReturnValue = Max  -  Min;
        	return ReturnValue; 
        } 
    }
    
    public Int64 Offset
    { 
        get 
        { 
        	long ReturnValue = _execution_duration_ms;
        	return ReturnValue; 
        } 
        
        set 
        { 
        	    _execution_duration_ms = value;
        } 
    }
    
    public Bounds()
    {
    }
    
    public virtual string Describe()
    {
        string strErrors = null;
        // Every line ends with Environment.NewLine, so the text ends with a line break; Range
        // comes last, after Offset.
        strErrors = string.Format("CalroTo Compile CPU Time    : {0}", Max) + Environment.NewLine;
        strErrors = strErrors + string.Format("CalroTo Compile Duration    : {0}", Min) + Environment.NewLine;
        strErrors = strErrors + string.Format("CalroTo Execution Time      : {0}", Offset) + Environment.NewLine;
        strErrors = strErrors + string.Format("Query Execution Time           : {0}", Range) + Environment.NewLine;
        return strErrors;
    }
    
    public virtual Dictionary<string, object> ToDictionary()
    {
        // Each call builds a new dictionary, so a caller can change the one it gets back without
        // affecting later calls.
        Dictionary<string, object> dictionary = new Dictionary<string, object> {
        };
        return dictionary;
    }
}
