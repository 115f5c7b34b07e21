using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telritix.Generic;
using Telritix.Register;
using Telritix.ViewsImporter;

namespace Telritix.Views
{
    /// <summary>
    /// Finds the views of the program assembly through their MEF export of IViewsInterface, lists
    /// each once by name, opens and closes them and forwards updates to the open ones. A view type
    /// with a public static Instance is used through that Instance (the object the main window also
    /// drives), so MEF does not build a second window.
    /// </summary>
    public class ViewsMEFHandler
    {
        private static readonly ViewsMEFHandler m_instance = new ViewsMEFHandler();
        private List<IViewsInterface> m_views;
        private readonly List<IViewsInterface> m_openViews = new List<IViewsInterface>();

        public static ViewsMEFHandler Instance
        {
            get { return m_instance; }
        }

        private ViewsMEFHandler()
        {
        }

        private List<IViewsInterface> Views
        {
            get
            {
                if (m_views == null)
                    m_views = DiscoverViews();
                return m_views;
            }
        }

        private List<IViewsInterface> DiscoverViews()
        {
            List<IViewsInterface> views = new List<IViewsInterface>();
            try
            {
                string contract = AttributedModelServices.GetContractName(typeof(IViewsInterface));
                using (AssemblyCatalog catalog = new AssemblyCatalog(typeof(ViewsMEFHandler).Assembly))
                {
                    foreach (ComposablePartDefinition part in catalog.Parts)
                    {
                        foreach (ExportDefinition export in part.ExportDefinitions.Where(e => e.ContractName == contract))
                        {
                            IViewsInterface view;
                            Type type = ReflectionModelServices.GetPartType(part).Value;
                            PropertyInfo shared = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
                            if (shared != null && typeof(IViewsInterface).IsAssignableFrom(shared.PropertyType))
                                view = (IViewsInterface)shared.GetValue(null, null);
                            else
                                view = part.CreatePart().GetExportedValue(export) as IViewsInterface;

                            if (view != null && !views.Any(v => v.GetName == view.GetName))
                                views.Add(view);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
            }
            return views;
        }

        private IViewsInterface Find(string name)
        {
            if (name == null)
                return null;
            return Views.FirstOrDefault(v => v.GetName == name);
        }

        /// <summary>The names of the views found, each once.</summary>
        public IEnumerable<string> ViewModeNames
        {
            get { return Views.Select(v => v.GetName).Distinct().ToList(); }
        }

        public bool IsViewAvailable(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Opens the named view at (x, y). An open view is only re-shown, never created twice.
        /// </summary>
        public bool OpenView(string name, Form owner, RegisterClass rc, ClosingView closing, int x, int y)
        {
            IViewsInterface view = Find(name);
            if (view == null)
                return false;

            view.ClosingDelegate = closing;
            view.ViewHandler = this;
            if (m_openViews.Contains(view))
                return true;

            if (view.CreateView(owner, rc, x, y) == false)
                return false;

            m_openViews.Add(view);
            Form form = view as Form;
            if (form != null)
                form.Location = new Point(x, y);
            return true;
        }

        /// <summary>Closes the named view if it is open.</summary>
        public bool CloseView(string name, bool final)
        {
            IViewsInterface view = Find(name);
            if (view == null || !m_openViews.Contains(view))
                return false;

            m_openViews.Remove(view);
            return view.DestroyView(final);
        }

        /// <summary>Forwards an update to the named view when it is open.</summary>
        public void Update(string name, object obj)
        {
            IViewsInterface view = Find(name);
            if (view != null && m_openViews.Contains(view))
                view.Update(obj);
        }

        /// <summary>
        /// Closes every view for good, so that the program can exit. Safe to call again. A view destroyed
        /// for good no longer runs its finaliser, which would stop and close it again while the runtime
        /// shuts down, after the console and the controls are gone.
        /// </summary>
        public void CleanUp()
        {
            m_openViews.Clear();
            foreach (IViewsInterface view in Views)
            {
                view.DestroyView(true);
                GC.SuppressFinalize(view);
            }
        }
    }
}
