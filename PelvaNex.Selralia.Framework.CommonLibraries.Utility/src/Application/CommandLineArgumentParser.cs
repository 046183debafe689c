using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application
{
	/// <summary>
	/// CommandLineArgumentParser that parses command line arguments.
	/// </summary>
	public class CommandLineArgumentParser : System.Collections.IEnumerable 
	{
		/// <summary>
		/// Parsed arguments in command-line order; nameless values have an empty name, so they can
		/// be read back by position.
		/// </summary>
		List<CommandLineArgumentStruct> m_Parameters = new List<CommandLineArgumentStruct>();
  	
		/// <summary>
		/// Constructor for CommandLineArgumentParser.
		/// </summary>
		/// <param name="args">Array of strings to parse.</param>
		public CommandLineArgumentParser( string[] args )
		{
      try
      {
        // Matches non-blank strings possibly quoted at each end.
        // Used to remove quotes on the ends.
        Regex regUnquote = new Regex( @"^['""]?(.*?)['""]?$", 
          RegexOptions.IgnoreCase | RegexOptions.Compiled );

        // Holds a name that is still waiting for its value from the next argument; null when no
        // name is pending.
        string strArgName = null;

        for (int i = 0; i < args.Length; i++)
        {
          string strArg = args[i];

          // Split input into pieces at the prefix (only control characters
          // at the start of the string will be matched).
          // This parser matches lone hyphens as a separator. For example,
          // "--file foo.txt " is split to "", "", "file foo.txt". You can 
          // change this by replacing the "^-{1,2}|^/" pattern with "^--|^/" 
          // to require double hyphens or "^-|^/" with single hyphen 
          // and slash.
          Regex regSplit = new Regex( @"^-{1,2}|^/|=",
            RegexOptions.IgnoreCase | RegexOptions.Compiled );
          // The limit of 3 keeps everything after the first "=" in the value. For example,
          // "/a=b=c" splits to "", "a", "b=c".
          string[] strArgPieces = regSplit.Split( strArg, 3 );

          // One-piece argument.
          if ( strArgPieces.Length == 1 )
          {
            // A lone piece after a pending name becomes that name's value, unless the name was
            // already recorded. In that case the piece is dropped and not kept as a nameless
            // value.
            if ( strArgName != null )
            {
              // Ignore and name arg = value pair 
              // followed by another name = value pair;
              // we don't support omitting the second value.
              if ( !IsOptionName( strArgName ) )
              {
                // Unquote argument piece.
                strArgPieces[0] = regUnquote.Replace( strArgPieces[0], "$1" );
                CommandLineArgumentStruct struct1=new CommandLineArgumentStruct(strArgName, strArgPieces[0]);
                m_Parameters.Add(struct1);
              }

              // Prepare for next pair.
              strArgName = null;
            }
            else
            {
              // Nameless value; unquote and add in position for retrieval by position.
              strArgPieces[0] = regUnquote.Replace( strArgPieces[0], "$1" );
              // A lone piece with no pending name is stored under the empty name. Its position in
              // the list is the only way to tell such values apart.
              CommandLineArgumentStruct struct1=new CommandLineArgumentStruct("", strArgPieces[0]);
              m_Parameters.Add(struct1);
            }
          }

          // Two-piece argument: either name followed by value ("/offset -3"),
          // or name containing equals and value ("/offset=-3").
          else if ( strArgPieces.Length == 2 )
          {
            // A second prefixed name while one is pending records the pending name with an empty
            // value. The new name then becomes pending.
            if ( strArgName != null )
            {
              // The pending name got no value; record it unless it was already recorded.
              if ( !IsOptionName( strArgName ) )
              {
                // Act on name from the past.
                CommandLineArgumentStruct struct1=new CommandLineArgumentStruct(strArgName, "");
                m_Parameters.Add(struct1);
              }
            }

            // Name value.
            strArgName = strArgPieces[1];
          }

          // Three-piece argument ("", "-", "debug=123") intepreted as 
          // a name = value pair.
          else if ( strArgPieces.Length == 3 )
          {
            // Name past was missing.
            if ( strArgName != null && !IsOptionName( strArgName ) )
            {
              // The previous name never got a value, so it is stored with an empty value before
              // the new pair is handled.
              CommandLineArgumentStruct struct1=new CommandLineArgumentStruct(strArgName, "");
              m_Parameters.Add(struct1);
            }

            strArgName = strArgPieces[1];

            // The first occurrence of a name wins; later pairs with the same name are dropped.
            if ( !IsOptionName( strArgName ) )
            {
              // Unquote value piece.
              strArgPieces[2] = regUnquote.Replace( strArgPieces[2], "$1" );
              CommandLineArgumentStruct struct1=new CommandLineArgumentStruct(strArgName, strArgPieces[2]);
              m_Parameters.Add(struct1);
            }

            // No name for next pair.
            strArgName = null;
          }
        }

        // Save ending name that had no final value.
        if ( strArgName != null && !IsOptionName( strArgName ) )
        {
          CommandLineArgumentStruct struct1=new CommandLineArgumentStruct(strArgName, "");
          m_Parameters.Add(struct1);
        }
      }
      catch (System.Exception e)
      {
        // Any failure while parsing, including a null args array, is rethrown as
        // CommandLineArgumentException. The original error is kept as the inner exception.
        throw new CommandLineArgumentException( Resource.CannotParseCommandLineArguments, Resource.CannotParseCommandLineArgumentsDebug, e );
      }
    }

    /// <summary>
    /// Determines whether the option has already been parsed for the reported existence of the option.
    /// </summary>
		/// <param name="optionName">The option being checked.</param>
    /// <returns>true if option has been parsed; false otherwise.</returns>
    ///	<exception cref="CommandLineArgumentException">Cannot determine if argument has been parsed.</exception>
		public bool IsOptionName( string optionName )
		{
      try 
      {
        bool _isOptionName = false;
      
        // Scans every entry, so the cost is linear in the number of parsed arguments; the empty
        // name matches nameless values.
        for (int i = 0; i < m_Parameters.Count; i++)
        {
          if (m_Parameters[i].ArgumentName == optionName)
          {
            _isOptionName = true;
          }        
        }

        return (_isOptionName);
      }
      catch (System.Exception e)
      {
        throw new CommandLineArgumentException(Resource.CannotParseCommandLineArguments, string.Format(Resource.CannotDetermineIfOptionHasAlreadyBeenParsedDebug, optionName), e);
      }
		}

    
    /// <summary>
    /// Allows for enumeration.
    /// </summary>
    /// <returns>An enumerator over the parsed arguments.</returns>
    public System.Collections.IEnumerator GetEnumerator()
    {
      return (System.Collections.IEnumerator)m_Parameters.GetEnumerator();
    }

    /// <summary>
    /// Returns a string representation of the current object.
    /// </summary>
    /// <returns>The parsed arguments as a command line string.</returns>
    ///	<exception cref="CommandLineArgumentException">Cannot create command line string.</exception>
    public override string ToString() 
    {
      try
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
      
        // Entries are separated by a space, and a value follows its name after "=", so the
        // string parses back to the same entries. For example, name "a" with value "1" and
        // name "b" with value "2" give /a="1" /b="2".
        for (int i = 0; i < m_Parameters.Count; i++)
        {
          if (i > 0)
          {
            sb.Append(" ");
          }
          if (m_Parameters[i].ArgumentName != "")
          {
            sb.Append("/" + m_Parameters[i].ArgumentName);
          }    
          if (m_Parameters[i].ArgumentValue != "")
          {
            if (m_Parameters[i].ArgumentName != "")
            {
              sb.Append("=");
            }
            sb.Append("\"" + m_Parameters[i].ArgumentValue + "\"");
          }
        }
        
        return sb.ToString();
      }
      catch (System.Exception e)
      {
        throw new CommandLineArgumentException( Resource.CannotCreateCommandLineString, Resource.CannotCreateCommandLineStringDebug, e );
      }
    }

    /// <summary>
    /// The number of parameters.
    /// </summary>
    public int Count
    {
      get
      {
        return (m_Parameters.Count);
      }
    }

    /// <summary>
    /// Returns the value of the specified parameter.
    /// </summary>
    public string this[string optionName] 
    {
      get 
      {
        try
        {
          // Stays null when no argument has this name. A flag given without a value returns ""
          // instead.
          string optionValue = null;
          
          // No early exit, so if several entries share a name the last one found wins.
          for (int i = 0; i < m_Parameters.Count; i++)
          {
            CommandLineArgumentStruct argument = (CommandLineArgumentStruct)m_Parameters[i];
            if (argument.ArgumentName == optionName)
            {
              optionValue = argument.ArgumentValue;
            }
          }

          return (optionValue);
        }
        catch (System.Exception e)
        {
          throw new CommandLineArgumentException( Resource.CannotRetrieveCommandLineArgument, Resource.CannotRetrieveCommandLineArgumentDebug + " (" + optionName + ")", e );
        }
      }
    }

    /// <summary>
    /// Returns the value of the specified parameter position.
    /// </summary>
    public CommandLineArgumentStruct this[int argumentPosition] 
    {
      get 
      {
        try
        {
          // An index outside 0..Count-1 surfaces as CommandLineArgumentException, not
          // ArgumentOutOfRangeException.
          return ((CommandLineArgumentStruct)m_Parameters[argumentPosition]);
        }
        catch (System.Exception e)
        {
          throw new CommandLineArgumentException( Resource.CannotRetrieveCommandLineArgument, Resource.CannotRetrieveCommandLineArgumentDebug + "Position: " + argumentPosition.ToString(), e );
        }
      }
    }

	}

  /// <summary>
  /// CommandLineArgument Structure.
  /// </summary>
  public struct CommandLineArgumentStruct
  {
    /// <summary>
    /// Publicly available commandLineArgument name.
    /// </summary>
    public string ArgumentName;
    /// <summary>
    /// Publicly available commandLineArgument value.
    /// </summary>
    public string ArgumentValue;

    /// <summary>
    /// Constructor for commandLineArguments structure.
    /// </summary>
    public CommandLineArgumentStruct(string argName, string argValue)
    {
      ArgumentName = argName;
      ArgumentValue = argValue;
    }
  }
}
