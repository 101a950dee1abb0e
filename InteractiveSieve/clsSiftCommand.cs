/*
 * Describes one sift command: an action (hide, reveal or color), a comparison operation, one or
 * two term strings and a color. Only compile fills regexs, and only for the two match operations.
 * It reports the first pattern error as its message instead of throwing.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Drawing;

namespace InteractiveSieve
{
    public class clsSiftCommand
    {
        public enum Command { none, hide, reveal, color }
        public enum Operation { none, equal, different, smaller, greater, between, contains, doesnotcontain, match, doesnotmatch }

        public Command command;
        public Operation operation;
        public ArrayList terms;
        public ArrayList regexs;
        public Color color;

        public clsSiftCommand()
        {
            command = Command.none;
            operation = Operation.none;
            terms = new ArrayList();
            regexs = new ArrayList();
        }

        public clsSiftCommand(Command argCommand, Operation argOperation, string argTerm)
        {
            command = argCommand;
            operation = argOperation;
            terms = new ArrayList();
            terms.Add(argTerm);
            regexs = new ArrayList();
        }

        public clsSiftCommand(Command argCommand, Operation argOperation, string argTerm1, string argTerm2)
        {
            command = argCommand;
            operation = argOperation;
            terms = new ArrayList();
            terms.Add(argTerm1);
            terms.Add(argTerm2);
            regexs = new ArrayList();
        }

        public string compile()
        {
            // An empty string means success. Other operations need no compiled patterns, so regexs
            // stays empty for them.
            if (operation != Operation.match && operation != Operation.doesnotmatch)
            {
                return "";
            }

            foreach (string regText in terms)
            {
                try
                {
                    // Patterns are added in term order, so regexs[i] belongs to terms[i] when
                    // every term compiles. Each call appends, so a second call adds the patterns
                    // again.
                    regexs.Add(new Regex(regText));
                }
                catch (Exception ex)
                {
                    // Compiling stops at the first bad pattern, and regexs keeps only the ones
                    // before it. For example, terms "a+" and "(" leave one Regex and return the
                    // parser's message.
                    return ex.Message;
                }
            }

            return "";
        }
    }
}
