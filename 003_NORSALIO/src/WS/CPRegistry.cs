using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NORSALIO.Common.Utils;
using NORSALIO.Config;
using NORSALIO.WS.Exceptions;
using Fire = NORSALIO.Common.CollectionUtils.Fire;

#pragma warning disable 0067

namespace NORSALIO.WS
{
	public class CPRegistry: ICPRegistry, ICPChangeListener
	{
		private Dictionary<IServerKey, IConnectionParameters > cps = new Dictionary<IServerKey, IConnectionParameters>();	
		private BinaryAction<IConnectionParameters, IConnectionParameters> beforeCPChanged;
		private BinaryAction<IConnectionParameters, IConnectionParameters> cpChanged;
		private BinaryAction<IConnectionParameters, IConnectionParameters> defaultCPChanged;
		/// <summary>
		/// Static, so all registry instances share one default server, and the last one constructed
		/// or reloaded sets it.
		/// </summary>
		private static IServerKey defaultServer;		
		private ICPStore store;
		private IWritableConfigurationModel model;
		private IThruServerUrlRegistry urlRegistry;

		/// <summary>
		/// This event is hould be fired just before CP changed.
		/// This event exists becouse the decision to fire <see cref="CPChanged" />
		/// depends on <see cref="BeforeCPChanged"/>
		/// </summary>
		public event BinaryAction<IConnectionParameters, IConnectionParameters> BeforeCPChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { beforeCPChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { beforeCPChanged -= value; }
		}		

		public event BinaryAction<IConnectionParameters, IConnectionParameters> CPChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { cpChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { cpChanged -= value; }
		}

		/// <summary>
		/// Fired when a Connection Parameter that represents a default
		/// server is changed. <see cref="defaultCPChanged"/>
		/// </summary>
		public event BinaryAction<IConnectionParameters, IConnectionParameters> DefaultCPChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { defaultCPChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { defaultCPChanged -= value; }
		}

		public CPRegistry(ICPStore store, IWritableConfigurationModel model, IThruServerUrlRegistry urlRegistry)
		{
			this.store = store;
			this.model = model;
			this.urlRegistry = urlRegistry;
			
			// Stored parameters are loaded before the default server is read, so the default can
			// be looked up in the loaded entries.
			LoadCP( store );
			LoadDefaultServer( store,  model );
		}

		private void LoadDefaultServer(ICPStore store, IConfigurationModel model)
		{
			if (model.AuthenticationMode == ThruAuthMode.PASSWORD_BASED)
			{
				defaultServer = store.ReadDefaultServer();
			}
			else
			{
				// In single sign-on mode the default comes from the configured ticket server URL
				// instead of the store.
				defaultServer = SsoConnectionParameters.FromTicketServerUrl(model.TicketServerUrl).Server;
			}
		}

		private void LoadCP(ICPStore store)
		{
			IList<ConnectionParameters> cps = store.ReadConnectionParams(); 
			foreach (ConnectionParameters cp in cps)
			{
				SetConnectionParameters(cp);
			}
		}
		
		public IServerKey GetActualServer(IServerKey serverKey)
		{
			if (serverKey.IsDefault)
				return GetServerWithActualUrl(defaultServer);
			else
				return GetServerWithActualUrl(serverKey);
		}

		public bool IsDefault(IServerKey server)
		{
			return server.IsDefault || defaultServer.Equals(server);
		}

		/// <summary>
		/// Only single sign-on keys are remapped to the ticket server currently registered for
		/// them; other keys come back unchanged.
		/// </summary>
		private IServerKey GetServerWithActualUrl(IServerKey server)
		{
			IServerKey actualServer = server;
			server.Accept(
				Do.WithSsoKey(key => actualServer = urlRegistry.GetActualTicketServer(key)));
			return actualServer;
		}

		/// <summary>
		/// Returns connection parameteres instance for default server key.
		/// </summary>
		public IConnectionParameters GetDefaultCP()
		{
			return GetConnectionParameters( defaultServer );			
		}

		public void SetConnectionParameters(IConnectionParameters cp)
		{
			IServerKey serverKey = cp.Server;
			
			// Before the assignment, oldCp is the stored parameters, or the bare server-only
			// parameters for a new key, so BeforeCPChanged compares against the previous value.
			IConnectionParameters oldCp = cps.ContainsKey( serverKey ) ? cps[ serverKey ] : CP.From( serverKey );

			// Notify listeners about to change CP
			if ( !cp.Equals( oldCp ) )
			{
				NotifyBeforeCPChanged( cp, oldCp );
			}
			
			if ( cps.ContainsKey( serverKey ) )
			{
				oldCp = cps[ serverKey ];
				
				// An existing entry replaces oldCp, so CPChanged reports the real previous value;
				// for a new key it is still the blank form.
				cps[ serverKey ] = cp;  // replace actual instance by new one
			}
			else
				cps.Add( serverKey, cp );

			// Notify listeners about CP Changed only after assignment
			if ( !cp.Equals( oldCp ) )
			{
				NotifyCPChanged( cp, oldCp );
			}
		}

		public IConnectionParameters GetConnectionParameters(IServerKey key)
		{ 
			IServerKey actualServer = GetActualServer( key );
			
			// Unknown servers get blank parameters cached on first read, so later calls return the
			// same instance.
			if ( !cps.ContainsKey( actualServer ) )
				cps.Add( actualServer, CP.From(actualServer) );
			
			return cps[ actualServer ];
		}

		/// <summary>
		/// Updates Connection parameters: replaces CP for the given server, even default
		/// with the given new params. Also notifies about default server parameter change,
		/// if serverkey is default, or server that represents default.
		/// </summary>
		public void UpdateConnectionParameters(IServerKey serverKey, IConnectionParameters newParams)
		{
			// Throws ServerKeyNotRegisteredException for a non-default key that was never set or
			// read, before anything is changed.
			EnsureServerKeyValid(serverKey);	
			
			IConnectionParameters oldParams = GetConnectionParameters( serverKey );
						
			SetConnectionParameters( newParams );		
			
			// Nothing is persisted and the default is unchanged when the new parameters equal the
			// old.
			if ( !oldParams.Equals( newParams ) )
			{					
				// analyze, if default CP has changed, notify listeners
				if ( IsDefault( serverKey ) )
				{				
					// The default server moves to the new key so later default lookups follow the
					// updated parameters.
					defaultServer = newParams.Server;
					NotifyDefaultCPChanged( newParams, oldParams );					
				}
				
				StoreDefaultParams( serverKey, newParams );
			}
		}

		/// <summary>
		/// Password-based parameters go to the store; single sign-on parameters are written as the
		/// ticket server URL in the configuration model and applied there.
		/// </summary>
		private void StoreDefaultParams(IServerKey serverKey, IConnectionParameters newParams)
		{
			CPTypeDispatcher dispatcher = new CPTypeDispatcher(
				cPars => store.SaveConnectionParams( cPars, serverKey.IsDefault ),
				cPars =>
					{
						model.TicketServerUrl = cPars.TicketServerUrl;
						model.ApplyChanges();
					});

			newParams.Accept( dispatcher );
		}

		private void EnsureServerKeyValid(IServerKey key)
		{
			// if not default, we should check if key registered in our dict
			if (!key.IsDefault && !cps.ContainsKey(key))
				throw new ServerKeyNotRegisteredException();
		}

		private void NotifyDefaultCPChanged(IConnectionParameters newParams, IConnectionParameters oldParams )
		{
			Fire.Event<IConnectionParameters, IConnectionParameters, IConnectionParameters, IConnectionParameters>( defaultCPChanged, newParams, oldParams );
		}

		private void NotifyCPChanged( IConnectionParameters newParams, IConnectionParameters oldParams )
		{
			Fire.Event<IConnectionParameters, IConnectionParameters, IConnectionParameters, IConnectionParameters>( cpChanged, newParams, oldParams );
		}

		private void NotifyBeforeCPChanged( IConnectionParameters newParams, IConnectionParameters oldParams )
		{
			Fire.Event<IConnectionParameters, IConnectionParameters, IConnectionParameters, IConnectionParameters>( beforeCPChanged, newParams, oldParams );
		}

		/// <summary>
		/// The old default is captured before the reload so listeners get both values; only the
		/// default-change event fires, because the per-server changes go through
		/// SetConnectionParameters.
		/// </summary>
		public void ReloadFromStore()
		{
			IConnectionParameters oldDefaultCp = GetDefaultCP();

			LoadCP( store );
			LoadDefaultServer( store, model );
			
			IConnectionParameters newDefaultCp = GetDefaultCP();
			
			if ( !newDefaultCp.Equals( oldDefaultCp ) )
				NotifyDefaultCPChanged( newDefaultCp, oldDefaultCp );
		}
	}
}
