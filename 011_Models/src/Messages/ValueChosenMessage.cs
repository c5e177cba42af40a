/*
 * MvvmCross messenger message carrying one chosen text value.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ValueChosenMessage : MvxMessage
  	{
        public ValueChosenMessage (object sender) : base(sender)
		{
		}

		public string Value { get; set; }
	}
}
