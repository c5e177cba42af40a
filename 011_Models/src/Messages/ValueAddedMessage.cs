/*
 * MvvmCross messenger message carrying one added text value.
 */
using MvvmCross.Plugin.Messenger;

namespace Models.Messages
{
    public class ValueAddedMessage : MvxMessage
  	{
        public ValueAddedMessage (object sender) : base(sender)
		{
		}

		public string Value { get; set; }
	}
}
