/*
 * Extends the distributions view with the ExtListView it drives. It exposes the active and
 * selected distributions, saves and restores view state, offers select-first, select-all and
 * invert commands, tests the selection against a predicate, and sets focus.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.TransferManager.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    public interface IDistributionsViewController : IDistributionsView<ISentDistribution>
    {
        ExtListView ListView { get; set; }

        ISentDistribution ActiveDistro { get; }

        List<ISentDistribution> SelectedDistros { get; }

        void SaveState();

        void RestoreState();

        void SelectFirstDistro();

        void SelectAllDistros();

        void InvertSelection();

        bool IsSelectedDistro(System.Predicate<ISentDistribution> predicate);

        void SetFocus();
    }
}
