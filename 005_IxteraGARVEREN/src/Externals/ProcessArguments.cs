using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ixtera.GARVEREN.Externals
{
    /// <summary>
    /// Middleware to build process command line arguments and to extract certain arguments from an process command line argument array
    /// </summary>
    public class ProcessArguments
    {
        private const char KEY_VALUE_SEPARATOR = (char)8;
        private readonly Dictionary<string, string> arguments = new Dictionary<string, string>();

        /// <summary>
        /// searches a speccific argument from an process command line argument array
        /// </summary>
        /// <param name="args">command line argument array</param>
        /// <param name="key">key of the argument the should be searched for</param>
        public static string ExtractArgument(string[] args, string key)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null.");
            }

            if (key == null)
            {
                throw new ArgumentException("key can't be null.");
            }

            if (args.Any() == false)
            {
                return null;
            }

            foreach (string argument in args)
            {
                string[] arg = argument.Split(KEY_VALUE_SEPARATOR);
                if (arg.Length == 1 ? argument.Contains(key) : arg[0] == key)
                {
                    if (arg.Length == 1)
                    {
                        return UnPackArgumentValue(arg[0]);
                    }

                    return UnPackArgumentValue(arg[1]);
                }
            }

            return null;
        }

        /// <summary>
        /// middleware to add an process command line argument
        /// </summary>
        /// <param name="key">key of the argument</param>
        /// <param name="value">value of the argument</param>
        public void AddArgument(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("argument key can't be null");
            }
            else
            {
                if (value == null)
                {
                    throw new Exception("argument value can't be null");
                }
                else
                {
                    if (arguments.ContainsKey(key))
                    {
                        arguments[key] = value;
                    }
                    else
                    {
                        arguments.Add(key, PackArgumentValue(value));
                    }
                }
            }
        }

        /// <summary>
        /// joints all the arguments to one string seperated by space.
        /// Note that for the first argument no space is added in front
        /// </summary>
        public override string ToString()
        {
            StringBuilder arg = new StringBuilder();
            foreach (string key in arguments.Keys)
            {
                if (arg.Length > 0)
                {
                    arg.Append(" ");
                }

                arg.Append(key);
                arg.Append(KEY_VALUE_SEPARATOR);
                arg.Append(PackArgumentValue(arguments[key]));
            }

            return arg.ToString();
        }

        /// <summary>
        /// removes all spaces from a string because a process argument can only contain one space (which is used to seperate the different arguments
        /// </summary>
        /// <param name="value">value of the argument</param>
        private static string PackArgumentValue(string value)
        {
            return value.Replace(' ', ((char)6));
        }

        /// <summary>
        /// restores the spaces that were replaced when the argument value was packed
        /// </summary>
        /// <param name="value">value of the argument</param>
        private static string UnPackArgumentValue(string value)
        {
            return value.Replace((char)6, ' ');
        }
    }
}
