/*
 * Backs a settings screen that reads and writes the configuration of the selected pager over a
 * Bluetooth connection. RefreshCommand reads the permission set and builds one terminal view model
 * per permission, keeping those with read access in Items. ItemTappedCommand reads an item's
 * configuration when it is not yet loaded and opens its page, and WriteCommand saves all items
 * back. Each command opens its own connection and first runs TaskStorageDirectory, whose block
 * list the next task takes. A shared IsBusy flag keeps the three commands from overlapping, and
 * messenger subscriptions reset the state when the selected pager changes and recompute CanSave
 * when a setting changes.
 */
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Customization;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.ComLibrary.Phoenix;
using Fendemex.ComLibrary.Phoenix.Driver;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using Splat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Task = System.Threading.Tasks.Task;
#pragma warning disable 4014

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class CustomizationViewModel : ViewModelBase, IDisposable
    {
        #region Fields

        private INavigationService navigationService;
        private IPagerManager pagerManager;
        private IApplication application;
        /// <summary>
        /// Full set of view models built from the permission set, including the ones without read
        /// access that Items leaves out; it is passed to every LoadFrom call.
        /// </summary>
        private TerminalViewModelCollection viewModels;
        private bool isVisible;
        private bool isBusy;
        private bool canSave;
        private IList<TerminalViewModelBase> items;
        #endregion

        #region Constructors

        public CustomizationViewModel()
        {
            this.Items = new List<TerminalViewModelBase>();

            this.navigationService = Locator.Current.GetService<INavigationService>();
            this.pagerManager = Locator.Current.GetService<IPagerManager>();
            this.application = Locator.Current.GetService<IApplication>();

            // Dropping the loaded items when another pager is selected means that the next time
            // IsVisible turns true, it finds Items empty and refreshes from the new pager.
            MessagingCenter.Subscribe<object, PagerEventArgs>(this, "SELECTED_PAGER_CHANGED", (_, __) =>
            {
                this.viewModels = null;
                this.Items = new List<TerminalViewModelBase>();
                this.CanSave = false;
            });

            MessagingCenter.Subscribe<object>(this, "CUSTOMIZATION_SETTINGS_CHANGED", (_) =>
            {
                // Save is enabled as soon as any item reports CanSave; with three items where only
                // one has CanSave true, CanSave becomes true.
                this.CanSave = this.Items.Any(x => x.CanSave);
            });
        }

        #endregion

        #region Properties

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    this.OnPropertyChanged(nameof(this.IsVisible));

                    // A refresh runs only on the change to visible with an empty list; a null
                    // Items (after Dispose) yields null rather than false from the
                    // null-conditional, so no refresh runs then.
                    if (this.IsVisible && (this.Items?.Any() == false))
                    {
                        this.RefreshCommand.Execute(null);
                    }
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }

            private set
            {
                if (this.isBusy != value)
                {
                    this.isBusy = value;
                    this.OnPropertyChanged(nameof(this.IsBusy));
                }
            }
        }

        public bool CanSave
        {
            get
            {
                return this.canSave;
            }

            private set
            {
                if (this.canSave != value)
                {
                    this.canSave = value;
                    this.OnPropertyChanged(nameof(this.CanSave));
                }
            }
        }

        public IList<TerminalViewModelBase> Items
        {
            get
            {
                return this.items;
            }

            private set
            {
                // List<T> does not override Equals, so this is a reference comparison: any new
                // list raises PropertyChanged, even with the same contents.
                if (!object.Equals(this.items, value))
                {
                    this.items = value;
                    this.OnPropertyChanged(nameof(this.Items));
                }
            }
        }

        #endregion

        #region Commands

        public ICommand ItemTappedCommand
        {
            get
            {
                // A new Command is built on every get; the IsBusy check, not CanExecute, is what
                // keeps a second tap from starting while a Bluetooth operation runs.
                return new Command<TerminalViewModelBase>(async (item) =>
                {
                    if (this.IsBusy)
                    {
                        return;
                    }

                    try
                    {
                        this.IsBusy = true;

                        // Items that are already loaded skip the Bluetooth read; otherwise only
                        // this one item is read.
                        if (!item.IsLoaded)
                        {
                            await this.ReadConfigurationAsync(new[] { item });
                        }

                        // The read can take a while; if the view was hidden in the meantime, no
                        // page is pushed.
                        if (this.IsVisible)
                        {
                            await this.navigationService.PushAsync(this.CreatePage(item), false);
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failures from the connection, the tasks or an unsupported category all
                        // end as an alert whose text GetErrorDescription picks; the finally block
                        // clears IsBusy in every case.
                        await Locator.Current.GetService<IDialogService>().DisplayAlertAsync(
                            this.application.GetProductName(),
                            this.GetErrorDescription(exception),
                            Locale.Instance.dialog_ok);
                    }
                    finally
                    {
                        this.IsBusy = false;
                    }
                });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (this.IsBusy)
                    {
                        return;
                    }

                    try
                    {
                        this.IsBusy = true;

                        // viewModels keeps everything built from the permissions, while Items
                        // holds only the entries with read access; CanSave resets because the list
                        // was just rebuilt.
                        this.viewModels = await this.ReadPermissionsAsync();
                        this.Items = this.viewModels.Where(x => x.Access.HasReadAccess()).ToList();
                        this.CanSave = false;
                    }
                    catch (Exception exception)
                    {
                        await Locator.Current.GetService<IDialogService>().DisplayAlertAsync(
                            this.application.GetProductName(),
                            this.GetErrorDescription(exception),
                            Locale.Instance.dialog_ok);
                    }
                    finally
                    {
                        this.IsBusy = false;
                    }
                });
            }
        }

        public ICommand WriteCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (this.IsBusy)
                    {
                        return;
                    }

                    try
                    {
                        this.IsBusy = true;
                        // Writes every item in Items over one connection, not only the ones with
                        // CanSave set.
                        await this.WriteConfigurationAsync(this.Items);
                    }
                    catch (Exception exception)
                    {
                        await Locator.Current.GetService<IDialogService>().DisplayAlertAsync(
                            this.application.GetProductName(),
                            this.GetErrorDescription(exception),
                            Locale.Instance.dialog_ok);
                    }
                    finally
                    {
                        this.IsBusy = false;
                    }
                });
            }
        }
        #endregion

        #region Methods

        private async Task<TerminalViewModelCollection> ReadPermissionsAsync()
        {
            PermissionSet permissionSet = null;

            // The using block disposes the connection even when a task throws; the permission set
            // is built from the read configuration inside it.
            using (var connection = await BluetoothConnection.ConnectAsync(this.pagerManager.SelectedPager?.UartService))
            {
                var taskDirectory = new TaskStorageDirectory();
                // The storage directory must be read first, because its BlockList is handed to the
                // permission read.
                await taskDirectory.ExecuteAsync(connection);

                var taskPermission = new TaskPermissionRead(taskDirectory.BlockList);
                await taskPermission.ExecuteAsync(connection);

                permissionSet = new PermissionSet(taskPermission.Configuration);
            }

            // Each permission becomes a view model through CreateViewModel; a category it does not
            // handle throws NotSupportedException, which the calling command shows as the
            // unknown-error alert.
            return new TerminalViewModelCollection(permissionSet.Select(this.CreateViewModel));
        }

        private async Task ReadConfigurationAsync(ICollection<TerminalViewModelBase> items)
        {
            Configuration configurationRead;

            using (var connection = await BluetoothConnection.ConnectAsync(this.pagerManager.SelectedPager?.UartService))
            {
                var taskDirectory = new TaskStorageDirectory();
                await taskDirectory.ExecuteAsync(connection);

                // Only the categories of the passed items are requested, so a tap reads a single
                // category.
                var taskRead = new TaskConfigurationRead(taskDirectory.BlockList, items.Select(x => x.Category).ToList());
                await taskRead.ExecuteAsync(connection);

                configurationRead = taskRead.Configuration;
            }

            foreach (var item in items)
            {
                // Loading happens after the connection is closed and uses the full viewModels
                // collection, not just Items.
                item.LoadFrom(configurationRead, this.viewModels);
            }
        }

        private async Task WriteConfigurationAsync(ICollection<TerminalViewModelBase> items)
        {
            // All items write into a single Configuration, which is then sent together with the
            // list of their categories.
            var configurationWrite = new Configuration();
            foreach (var item in items)
            {
                item.SaveTo(configurationWrite, true);
            }

            using (var connection = await BluetoothConnection.ConnectAsync(this.pagerManager.SelectedPager?.UartService))
            {
                var taskDirectory = new TaskStorageDirectory();
                await taskDirectory.ExecuteAsync(connection);

                var task = new TaskConfigurationWrite(taskDirectory.BlockList, configurationWrite, items.Select(x => x.Category).ToList());
                await task.ExecuteAsync(connection);
            }

            // AcceptChanges runs only after the write task finished without throwing; a failed
            // write leaves it uncalled for every item.
            foreach (var item in items)
            {
                item.AcceptChanges();
            }
        }

        /// <summary>
        /// Maps each supported permission category to its view model. CreatePage handles the same
        /// five categories; a category missing there makes a tap on that item throw.
        /// </summary>
        private TerminalViewModelBase CreateViewModel(Permission permission)
        {
            switch (permission.Category)
            {
                case Category.Startup:
                    return new TerminalStartupViewModel(permission);

                case Category.Operation:
                    return new TerminalOperationViewModel(permission);

                case Category.Display:
                    return new TerminalDisplayViewModel(permission);

                case Category.MelodyAssignment:
                    return new TerminalMelodyAssignmentListViewModel(permission);

                case Category.MelodyDefinition:
                    return new TerminalMelodyDefinitionListViewModel(permission);

                default:
                    throw new NotSupportedException($"The category {permission.Category} is not supported.");
            }
        }

        private Page CreatePage(TerminalViewModelBase viewModel)
        {
            // The view model becomes the page's BindingContext, so the page works on the same
            // instance that WriteConfigurationAsync later saves.
            switch (viewModel.Category)
            {
                case Category.Startup:
                    return new TerminalStartupPage { BindingContext = viewModel };

                case Category.Operation:
                    return new TerminalOperationPage { BindingContext = viewModel };

                case Category.Display:
                    return new TerminalDisplayPage { BindingContext = viewModel };

                case Category.MelodyAssignment:
                    return new TerminalMelodyAssignmentListPage { BindingContext = viewModel };

                case Category.MelodyDefinition:
                    return new TerminalMelodyDefinitionListPage { BindingContext = viewModel };

                default:
                    throw new NotSupportedException($"The category {viewModel.Category} is not supported.");
            }
        }

        private string GetErrorDescription(Exception exception)
        {
            // A closed connection gives the same message whether it arrives as
            // ConnectionClosedException or as a task result of Closed; any other exception type,
            // such as NotSupportedException, falls through to the unknown-error text.
            if (exception is ConnectionClosedException)
            {
                return Locale.Instance.customization_error_closed;
            }

            var taskException = exception as TaskExecutionException;
            if (taskException != null)
            {
                switch (taskException.Result)
                {
                    case Result.Closed:
                        return Locale.Instance.customization_error_closed;
                    case Result.Timeout:
                        return Locale.Instance.customization_error_timeout;
                    default:
                        return Locale.Instance.customization_error_unknown;
                }
            }
            else
            {
                return Locale.Instance.customization_error_unknown;
            }
        }

        /// <summary>
        /// Unsubscribes both messenger handlers so the messenger no longer calls into this
        /// instance, then clears the references; Items ends as null, so IsVisible no longer
        /// triggers a refresh.
        /// </summary>
        public void Dispose()
        {
            MessagingCenter.Unsubscribe<object>(this, "CUSTOMIZATION_SETTINGS_CHANGED");
            MessagingCenter.Unsubscribe<object, PagerEventArgs>(this, "SELECTED_PAGER_CHANGED");

            this.navigationService = null;
            this.pagerManager = null;
            this.application = null;
            this.viewModels = null;
            this.Items?.Clear();
            this.Items = null;
        }
        #endregion
    }
}
