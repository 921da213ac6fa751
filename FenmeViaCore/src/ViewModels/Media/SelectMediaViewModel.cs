/*
 * Lists stored media items for picking, in one of two modes set by the whatToDo text passed to
 * Init. In many-item mode the picks are stored as the selection and returned with Done; in
 * single-item review mode the pick is played back as soon as it is chosen. The current selection
 * is held in two places kept in step, the SelectedItems list and MediaSelectedItemsRepository.
 * Items loaded from the repository carry only a Path, so matching and removal compare paths.
 * UpdateFields must load the selection before the items, because the mapper works against
 * SelectedItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Mappers;
using FenmeVia.Core.Models;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.Core.ViewModels.Media
{
    public class SelectMediaViewModel
        : BaseMediaItemViewModel
    {
        private WhatToDo _whatToDo;
        private List<MediaItemViewModel> _items;
        private List<MediaItemViewModel> _selectedItems;
        private MediaItemViewModel _selectedItem;

        public void Init(string whatToDo)
        {
            SelectedItems = new List<MediaItemViewModel>();
            Items = new List<MediaItemViewModel>();

            // Parsing ignores case, and null or unparseable text falls back to StoreValueAndReturn
            // with the help button hidden. Any other parsed value reaches the default branch of
            // DoDone and throws there.
            if (!Enum.TryParse(whatToDo, true, out _whatToDo))
            {
                _whatToDo = WhatToDo.StoreValueAndReturn;
                _showHelpButton = false;
            }
            else
            {
                _showHelpButton = true;
            }
            MediaSelectMode = _whatToDo == WhatToDo.DescribeReview
                ? MediaSelectModeType.OneItemOnly
                : MediaSelectModeType.ManyItems;

            // Review mode starts with nothing selected, clearing both the list and the repository.
            if (_whatToDo == WhatToDo.DescribeReview)
            {
                ClearSelectedItems();
            }
            UpdateFields();
            UpdateDoneButton();
        }

        public void UpdateFields()
        {
            LoadSelectedMediaItems();
            LoadMediaItems();

            // In one-item mode the stored pick is dropped right after it has been used to build
            // the list, so it is shown once and a later visit starts empty.
            if (MediaSelectMode == MediaSelectModeType.OneItemOnly) //we should clear the list now as once it's displayed we've displayed it
            {
                MediaSelectedItemsRepository.Clear();
                SelectedItems.Clear();
            }
        }

        private void LoadMediaItems()
        {
            // Items are ordered newest first by creation time, and each one is mapped together
            // with the current SelectedItems.
            Items = MediaItemRepository.GetAll()
                .OrderByDescending(x => x.WhenCreatedLocalTime)
                .ToList()
                .Select(mediaItem => MapMediaItemToMediaItemViewModel.Map(mediaItem, SelectedItems)).ToList();
        }

        private void LoadSelectedMediaItems()
        {
            SelectedItems =
                MediaSelectedItemsRepository.GetAll()
                    .Select(x => new MediaItemViewModel() { Path = x.Path})
                    .ToList();
        }

        public List<MediaItemViewModel> Items
        {
            get { return _items; }
            private set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public List<MediaItemViewModel> SelectedItems
        {
            get { return _selectedItems; }
            private set { _selectedItems = value; RaisePropertyChanged(() => SelectedItems); }
        }

        public MediaItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            private set { _selectedItem = value; RaisePropertyChanged(() => SelectedItem); }
        }

        private MediaSelectModeType mediaSelectMode;
        public MediaSelectModeType MediaSelectMode
        {
            get { return mediaSelectMode; }
            set
            {
                mediaSelectMode = value;
                RaisePropertyChanged(() => MediaSelectMode);
            }
        }

        public IMvxCommand SelectCommand
        {
            get { return new MvxCommand<MediaItemViewModel>(DoSelect); }
        }

        private bool _showDoneButton;
        public bool ShowDoneButton
        {
            get { return _showDoneButton; }
            private set { _showDoneButton = value; RaisePropertyChanged(()=>ShowDoneButton); }
        }

        public void UpdateDoneButton()
        {
            ShowDoneButton = MediaSelectMode == MediaSelectModeType.ManyItems;
        }

        private bool _showHelpButton;
        public bool ShowHelpButton
        {
            get { return _showHelpButton; }
            private set { _showHelpButton = value; RaisePropertyChanged(() => ShowHelpButton); }
        }

        private void DoSelect(MediaItemViewModel selected)
        {
            // A null argument is treated as a request to leave the screen.
            if (selected == null)
            {
                Close(this);
                return;
            }

            // The tap toggles the item, and the branches below then bring the list and the
            // repository in line with the new state.
            selected.IsItemSelected = !selected.IsItemSelected;

            Trace.Info("Selected item is " + selected.Path);
            SelectedItem = selected;
            if (selected.IsItemSelected)
            {
                if(!SelectedItems.Contains(selected))
                    AddSelectedItem(selected);
                
            }
            else
            {
                // Removal goes by Path because entries loaded from the repository are separate
                // instances that hold only a Path.
                if (ContainsSelectedItem(selected))
                    RemoveSelectedItem(selected);
            }
            UpdateDoneButton();

        }

        private bool ContainsSelectedItem(MediaItemViewModel selected)
        {
            return SelectedItems.Any(item => item.Path == selected.Path);
        }

        private void RemoveSelectedItem(MediaItemViewModel selected)
        {
            SelectedItems.RemoveAll(x => x.Path == selected.Path);
            MediaSelectedItemsRepository.Remove(new MediaItem() { Path = selected.Path});
        }

        private void AddSelectedItem(MediaItemViewModel selected)
        {
            // Clearing resets IsItemSelected on every listed item, including the one just tapped,
            // which is why it is set true again below.
            if (MediaSelectMode == MediaSelectModeType.OneItemOnly)
                ClearSelectedItems();

            selected.IsItemSelected = true;
            SelectedItems.Add(selected);
            MediaSelectedItemsRepository.Add(selected.CreateMediaItem());

            // In one-item mode the pick completes the screen straight away, and for DescribeReview
            // that means playback.
            if (MediaSelectMode == MediaSelectModeType.OneItemOnly)
                DoDone();
        }

        private void ClearSelectedItems()
        {
            foreach (var mediaItemViewModel in Items)
            {
                mediaItemViewModel.IsItemSelected = false;
            }
            // A new list replaces the old one rather than clearing it in place, so the change
            // notification fires for SelectedItems.
            SelectedItems = new List<MediaItemViewModel>();
            MediaSelectedItemsRepository.Clear();
        }

        public IMvxCommand DoneCommand
        {
            get { return new MvxCommand(DoDone); }
        }

        public IMvxCommand HelpCommand
        {
            get { return new MvxCommand(() => ShowGeneralHelp("SelectMediaReviewHelpViewModel")); }
        }

        private void DoDone()
        {
            switch (_whatToDo)
            {
                case WhatToDo.StoreValueAndReturn:
                    Close(this);
                    break;
                case WhatToDo.DescribeReview:
                    DoPlayBack();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public IMvxCommand PlayBackCommand
        {
            get { return new MvxCommand(DoPlayBack); }            
        }

        private MediaItem GetSelectedItem()
        {
            // Returns the first stored selection, or null when none is stored; in review mode that
            // is the single pick.
            return MediaSelectedItemsRepository.GetNumItems() > 0 
                ? MediaSelectedItemsRepository.GetAll().First() 
                : null;
        }

        public void DoPlayBack()
        {
            var item = GetSelectedItem();

            if (item == null) return;

            // Media types other than video, audio and photo do nothing, and isReview is passed as
            // the text "true".
            switch (item.MediaType)
            {
                case MediaType.eVideo:
                    ShowViewModel<CaptureVideoReviewViewModel>(new { fileName = item.Path, isReview = "true" });
                    break;
                case MediaType.eAudio:
                    ShowViewModel<CaptureAudioReviewViewModel>(new { fileName = item.Path, isReview = "true" });
                    break;
                case MediaType.ePhoto:
                    ShowViewModel<CapturePhotoReviewViewModel>(new { fileName = item.Path, isReview = "true" });
                    break;
            }
        }

    }

}
