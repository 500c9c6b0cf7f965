/*
 * Defines the exception raised for a configuration plausibility Issue, which keeps that Issue and
 * exposes it through its Issue property. Also defines the event arguments that report which
 * configuration path changed and by which action.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Settings
{
    public class ConfigurationIssueException : Exception
    {
        private readonly Issue issue;

        public Issue Issue
        {
            get
            {
                return this.issue;
            }
        }

        public ConfigurationIssueException(string message, Issue issue) : base(message)
        {
            this.issue = issue;
        }

        /// <summary>
        /// Without a message, the base Exception supplies its default message; the Issue is still
        /// kept.
        /// </summary>
        public ConfigurationIssueException(Issue issue)
        {
            this.issue = issue;
        }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        private readonly string path;
        private readonly ValueChangedAction action;

        public string Path
        {
            get
            {
                return this.path;
            }
        }

        public ValueChangedAction Action
        {
            get
            {
                return this.action;
            }
        }

        public ValueChangedEventArgs(string path, ValueChangedAction action)
        {
            this.path = path;
            this.action = action;
        }
    }
}
