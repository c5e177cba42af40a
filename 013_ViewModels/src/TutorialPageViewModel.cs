/*
 * Drives an onboarding carousel with one screen per TutorialScreenType value, each carrying the
 * value's name as image source plus localized title and body texts. Position is the current screen
 * index, and every change recomputes IsTutorialFinished, which turns true on the last index.
 * NextScreenCommand advances the index, or on the last screen marks the tutorial completed in
 * settings storage and navigates to the login page, the same path the skip command takes at once.
 * The next command is disabled while IsAnimating is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Interfaces;
using Models.Enums;
using Models.Helpers;
using MvvmCross.Commands;
using ViewModels.Interfaces;
using ViewModels.SubViewModels;

namespace ViewModels
{
    public class TutorialPageViewModel : CommonViewModel
    {
        private readonly ISettingsStorageService settingsStorageService;

        private bool isAnimating;

        private bool isTutorialFinished;

        private int position;

        private List<TutorialScreenViewModel> tutorialScreens;

        private IMvxAsyncCommand nextScreenCommand;
        
        private IMvxAsyncCommand skipTutorialCommand;

        public TutorialPageViewModel(ICommonServiceAgregator commonServivceAgregator, ISettingsStorageService settingsStorageService) 
            : base(commonServivceAgregator)
        {
            this.settingsStorageService = settingsStorageService;
            // The list must exist before FillTutorialScreens runs, since that method adds to it
            // rather than replacing it.
            TutorialScreens = new List<TutorialScreenViewModel>();
            FillTutorialScreens();
            // Created before anything can set IsAnimating, whose setter calls
            // RaiseCanExecuteChanged on this command.
            NextScreenCommand = new MvxAsyncCommand(NextScreenCommandExecute, () => !IsAnimating);
            SkipTutorialCommand = new MvxAsyncCommand(CompleteTutorialAndNavigateToLogin);
        }

        public bool IsTutorialFinished
        {
            get => isTutorialFinished;
            set
            {
                if (isTutorialFinished == value)
                {
                    return;
                }

                isTutorialFinished = value;
                RaisePropertyChanged(() => IsTutorialFinished);
            }
        }

        public int Position
        {
            get => position;
            set
            {
                if (position == value)
                {
                    return;
                }

                position = value;
                // Runs before the Position notice, so IsTutorialFinished is already current when
                // listeners react to the new index.
                OnPositionChanged();
                RaisePropertyChanged(() => Position);
            }
        }

        public List<TutorialScreenViewModel> TutorialScreens
        {
            get => tutorialScreens;
            set
            {
                if (Equals(TutorialScreens, value))
                {
                    return;
                }

                tutorialScreens = value;
                RaisePropertyChanged(() => TutorialScreens);
            }
        }

        public bool IsAnimating
        {
            get => isAnimating;
            set
            {
                if (isAnimating == value)
                {
                    return;
                }

                isAnimating = value;
                RaisePropertyChanged(() => IsAnimating);
                // Re-evaluates the !IsAnimating guard so a bound control enables or disables as an
                // animation starts or ends.
                NextScreenCommand.RaiseCanExecuteChanged();
            }
        }

        public IMvxAsyncCommand NextScreenCommand
        {
            get => nextScreenCommand;
            set
            {
                if (nextScreenCommand == value)
                {
                    return;
                }

                nextScreenCommand = value;
                RaisePropertyChanged(() => NextScreenCommand);
            }
        }

        public IMvxAsyncCommand SkipTutorialCommand
        {
            get => skipTutorialCommand;
            set
            {
                if (skipTutorialCommand == value)
                {
                    return;
                }

                skipTutorialCommand = value;
                RaisePropertyChanged(() => SkipTutorialCommand);
            }
        }

        private void FillTutorialScreens()
        {
            // Enum.GetValues returns the values sorted by value, which fixes the screen order and
            // so what each Position shows.
            var allTutorialScreenTypes = Enum.GetValues(typeof(TutorialScreenType))
                .OfType<TutorialScreenType>().ToList();
            foreach (var screenType in allTutorialScreenTypes)
            {
                TutorialScreens.Add(new TutorialScreenViewModel
                {
                    ImageSource = screenType.ToString(),
                    Title = TextSource.GetText(screenType.ToTitleKey()),
                    Text = TextSource.GetText(screenType.ToTextKey())
                });
            }
        }

        private async Task NextScreenCommandExecute()
        {
            // With four screens, positions 0 to 2 step forward; at position 3 the check holds and
            // the tutorial completes instead.
            if (!CheckIfTutorialCompleted())
            {
                Position++;
            }
            else
            {
                await CompleteTutorialAndNavigateToLogin().ConfigureAwait(false);
            }
        }
        private void OnPositionChanged()
        {
            IsTutorialFinished = CheckIfTutorialCompleted();
        }
        private bool CheckIfTutorialCompleted() => Position == TutorialScreens.Count - 1;

        private async Task CompleteTutorialAndNavigateToLogin()
        {
            // The flag is written before navigation starts; ISettingsStorageService is registered
            // as a lazy singleton, so later users of that service see the same instance.
            settingsStorageService.IsTutorialCompleted = true;
            await NavigateTo<LoginPageViewModel>().ConfigureAwait(false);
        }
    }
}
