/*
 * Row model with a title and details fixed at construction and an image source that can change
 * later. Only ImageSource raises PropertyChanged, and only when the new string differs ordinally
 * from the current one.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System;
using ViewModels.Interfaces;

namespace ViewModels.SectionRows
{
    public class TextCellWithImageViewModel : MvxViewModel
    {
        public TextCellWithImageViewModel(string title, string details, string imageSource)
        {
            Title = title;
            Details = details;
            ImageSource = imageSource;
        }

        public string Title { get; }
        public string Details { get; }
        public string ImageSource { get => imageSource; set { if (string.Equals(imageSource, value, System.StringComparison.Ordinal)) return; imageSource = value; RaisePropertyChanged(() => ImageSource); } }

        private string imageSource;
    }
}
