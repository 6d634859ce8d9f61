using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Utilities
{
	/// <summary>
	/// Utilities to travel the WPF visual tree
	/// </summary>
	public class VisualTreeUtilities
	{
		#region Methods
		#region Public
		#region Visual
		/// <summary>Recherche d'un contrôle enfant d'un objet donné et si possible du type spécifié.</summary>
		/// <param name="_Obj">Objet dans lequel on recherche.</param>
		/// <returns>Premier contrôle dans l'hiérarchie visuelle qui correspond au critère, null si rien n'a été trouvé.</returns>
		public static T FindVisualChild<T>( DependencyObject _Obj ) where T : DependencyObject
		{
			// This is a depth-first search: the first child's whole subtree is searched before its
			// next sibling.
			for( int I = 0; I < VisualTreeHelper.GetChildrenCount( _Obj ); I++ )
			{
				DependencyObject Child = VisualTreeHelper.GetChild( _Obj, I );

				// The match test comes before recursion, so a matching element is returned without
				// searching inside it.
				if( Child != null && Child is T ) return ( T )Child;
				else
				{
					T ChildOfChild = FindVisualChild<T>( Child );
					if( ChildOfChild != null ) return ChildOfChild;
				}
			}

			return null;
		}

		/// <summary>Remonte l'arbre visuel jusqu'à trouver un contrôle du type indiquée</summary>
		/// <param name="_Child">Objet dont on cherche le parent</param>
		/// <returns>Retourne un parent du type spécifié s'il s'en trouve ou un null.</returns>
		public static T FindParent<T>( DependencyObject _Child ) where T : DependencyObject
		{
			//Si on atteint la racine, on abandonne.

			if( _Child == null ) return default( T );

			T ParentElement = default(T);
			// The search starts at the parent, so _Child itself is never returned even when it is
			// of type T.
			DependencyObject ParentObject = VisualTreeHelper.GetParent( _Child );

			while( ParentObject != null )
			{
				// Parents that are not FrameworkElement, such as Visual3D or ContentElement-based
				// types, are skipped even when they are of type T.
				if( ParentObject is FrameworkElement && ParentObject is T )
				{
					ParentElement = ( T )ParentObject;
					break;
				}
				ParentObject = VisualTreeHelper.GetParent( ParentObject );
			}

			return ParentElement;
		}

		/// <summary>Remonte l'arbre visuel jusqu'à trouver un contrôle du type indiquée</summary>
		/// <param name="_Child">Obj dont on cherche le parent</param>
		/// <param name="_PropertyName">Cherche un parent dont le nom contient cette valeur.</param>
		/// <returns>Retourne un parent du type spécifié s'il s'en trouve ou un null.</returns>
		public static T FindParent<T>( DependencyObject _Child, string _PropertyName ) where T : FrameworkElement
		{
			//Si on atteint la racine, on abandonne.

			if( _Child == null ) return default( T );

			T ParentElement = default(T);
			DependencyObject ParentObject = VisualTreeHelper.GetParent( _Child );

			while( ParentObject != null )
			{
				// The double "as" filters to FrameworkElement first and then to T, which yields
				// null on any mismatch.
				T Parent = ParentObject as FrameworkElement as T;
				if( Parent != null )
				{
					// This is a substring match, not an equality test, so "Grid" also matches
					// "MainGrid"; an empty _PropertyName matches the first T parent.
					if( Parent.Name.Contains( _PropertyName ) )
					{
						ParentElement = ( T )ParentObject;
						break;
					}
				}
				ParentObject = VisualTreeHelper.GetParent( ParentObject );
			}

			return ParentElement;
		}

		/// <summary>Parcourt l'arbre visuel et renvoie toos les descendants</summary>
		/// <param name="_Obj">Contrôle dont ont recherche les descendants.</param>
		/// <returns></returns>
		public static T FindDescendant<T>( DependencyObject _Obj,
			string _ChildName ) where T : DependencyObject
		{
			// The full list is built before filtering, so the whole subtree is walked even when an
			// early element matches; only the exact Name is accepted.
			object Found = FindDescendant<T>( _Obj )
				.Where( Descendant => Descendant is FrameworkElement )
				.Cast<FrameworkElement>()
				.FirstOrDefault( Descendant => Descendant.Name == _ChildName );
			return Found as T;
		}

		/// <summary>Parcourt l'arbre visuel et renvoie toos les descendants</summary>
		/// <param name="_Obj">Contrôle dont ont recherche les descendants.</param>
		/// <returns></returns>
		public static List<T> FindDescendant<T>( DependencyObject _Obj ) where T : DependencyObject
		{
			List<T> ListOfT = new List<T>();

			// For a ContentControl the search starts from its Content instead of its visual
			// children, so the template's parts are skipped; non-visual content yields an empty
			// list.
			ContentControl CtrlContent = _Obj as ContentControl;

			if( CtrlContent != null )
				_Obj = CtrlContent.Content as DependencyObject;

			ContentPresenter CtrlPresenter = _Obj as ContentPresenter;
			if( CtrlPresenter != null )
				_Obj = CtrlPresenter.Content as DependencyObject;

			if( _Obj == null ) return ListOfT;

			int NbOfChild = VisualTreeHelper.GetChildrenCount( _Obj );


			// Elements with no visual children stop the recursion here.
			if( NbOfChild == 0 ) return ListOfT;

			//Explore d'abord tous les contrôles enfants au premier niveau
			//Puis les contrôles suivants.

			for( int I = 0; I < NbOfChild; I += 1 )
			{
				DependencyObject Child = VisualTreeHelper.GetChild( _Obj, I );
				if( Child is T )
					ListOfT.Add( ( T )Child );
			}

			//	On travaille sur les contrôles de premier niveau en priorité
			//pour prendre les plus haut dans l'arbre et si nécessaire travailler sur
			//les enfants plus tard.
			for( int I = 0; I < NbOfChild; I += 1 )
			{
				//	Travail sur les contrôles enfants au même niveau.
				var Child = VisualTreeHelper.GetChild( _Obj, I );
				// Children are matched here and then searched again inside the recursion, so a
				// matching child appears only once; the recursion adds only its descendants.
				List<T> ChildNode = FindDescendant<T>( Child );
				ListOfT.AddRange( ChildNode );
			}

			return ListOfT;
		}

		/// <summary>Parcourt l'arbre visuel et renvoie toos les descendants</summary>
		/// <param name="_Obj">Contrôle dont ont recherche les descendants.</param>
		/// <param name="_NoTravelTypes">Cette liste doit contenir les types à ne pas parcourir</param>
		/// <returns></returns>
		public static List<T> FindDescendant<T>( DependencyObject _Obj,
			Type[] _NoTravelTypes ) where T : DependencyObject
		{
			List<T> ListOfT = new List<T>();

			ContentControl CtrlContent = _Obj as ContentControl;

			if( CtrlContent != null )
				_Obj = CtrlContent.Content as DependencyObject;

			ContentPresenter CtrlPresenter = _Obj as ContentPresenter;
			if( CtrlPresenter != null )
				_Obj = CtrlPresenter.Content as DependencyObject;

			if( _Obj == null ) return ListOfT;

			int NbOfChild = VisualTreeHelper.GetChildrenCount( _Obj );

			if( NbOfChild == 0 ) return ListOfT;

			//Explore d'abord tous les contrôles enfants au premier niveau
			//Puis les contrôles suivants.

			for( int I = 0; I < NbOfChild; I += 1 )
			{
				DependencyObject Child = VisualTreeHelper.GetChild( _Obj, I );
				if( Child is T )
					ListOfT.Add( ( T )Child );
			}

			//	On travaille sur les contrôles de premier niveau en priorité
			//pour prendre les plus haut dans l'arbre et si nécessaire travailler sur
			//les enfants plus tard.
			for( int I = 0; I < NbOfChild; I += 1 )
			{
				//	Travail sur les contrôles enfants au même niveau.
				DependencyObject Child = VisualTreeHelper.GetChild( _Obj, I );
				// Children of an excluded type are still added by the first loop; only their
				// subtrees are skipped. The comparison is on the exact runtime type, not on
				// derived types.
				if( !_NoTravelTypes.Contains( Child.GetType() ) )
				{
					List<T> ChildNode = FindDescendant<T>( Child, _NoTravelTypes );
					ListOfT.AddRange( ChildNode );
				}
			}

			return ListOfT;
		}

		/// <summary>Parcourt l'arbre visuel et renvoie toos les descendants</summary>
		/// <param name="_Obj">Contrôle dont ont recherche les desendants.</param>
		/// <param name="_MaxDepth">Permet d'arreter la recherche à un niveau donné.</param>
		/// <returns></returns>
		public static List<T> FindDescendant<T>( DependencyObject _Obj,
			int _MaxDepth ) where T : DependencyObject
		{
			// With _MaxDepth 1 only direct children are returned; with 2 grandchildren are added,
			// and so on. A value of 0 or less behaves like 1.
			return FindDescendant<T>( _Obj, 0, _MaxDepth );
		}

		//	Renvoie la liste des contrôles enfants du type spécifié en tant que paramètre.
		private static List<T> FindDescendant<T>( DependencyObject _Obj, int _Depth, int _MaxDepth )
			where T : DependencyObject
		{
			List<T> ListOfT = new List<T>();

			if( _Obj == null ) return ListOfT;

			//	Si le contrôle passé en paramètre est de type contrôle-contenu
			//on l'utilise comme point de départ.
			if( _Obj is ContentControl )
				_Obj = ( _Obj as ContentControl ).Content as DependencyObject;

			if( _Obj == null ) return ListOfT;

			int NbOfChild = VisualTreeHelper.GetChildrenCount( _Obj );

			if( NbOfChild == 0 ) return ListOfT;

			//Explore d'abord tous les contrôles enfants au premier niveau
			//Puis les contrôles suivants.

			for( int I = 0; I < NbOfChild; I += 1 )
			{
				DependencyObject Child = VisualTreeHelper.GetChild( _Obj, I );
				if( Child is T )
					ListOfT.Add( ( T )Child );
			}

			// Depth is counted as the level of the children just collected, so the check against
			// _MaxDepth takes place after they are added.
			_Depth += 1;
			//	Si on atteint le niveau d'imbrication passé en paramètre on arrête.
			if( _Depth >= _MaxDepth ) return ListOfT;

			//	On travaille sur les contrôles de premier niveau en priorité
			//pour prendre les plus haut dans l'arbre et si nécessaire travailler sur
			//les enfants plus tard.
			for( int I = 0; I < NbOfChild; I += 1 )
			{
				var ChildNode = FindDescendant<T>( VisualTreeHelper.GetChild( _Obj, I ), _Depth, _MaxDepth );
				ListOfT.AddRange( ChildNode );
			}

			return ListOfT;
		}
		#endregion // Visual

		#region Template
		/// <summary>
		/// Cherche d'un élément dans tout le DataTemplate
		/// </summary>
		public static DependencyObject FindChildTravelTemplate( DependencyObject _Parent,
			string _Name )
		{
			if( _Parent == null || string.IsNullOrEmpty( _Name ) )
				return null;

			// This is a substring match, and the parent itself can be returned, unlike FindParent.
			if( _Parent is FrameworkElement
			&& ( _Parent as FrameworkElement ).Name.Contains( _Name )
			) return _Parent;

			DependencyObject foundElement = null;
			// ApplyTemplate builds the template's visual tree so that elements not yet shown, such
			// as templated parts, have children to search.
			if( _Parent is FrameworkElement )
				( _Parent as FrameworkElement ).ApplyTemplate();

			var ChildNum = VisualTreeHelper.GetChildrenCount( _Parent );
			for( int I = 0; I < ChildNum; I += 1 )
			{
				foundElement = FindChildTravelTemplate( VisualTreeHelper.GetChild( _Parent, I ), _Name );
				if( foundElement != null ) break;
			}
			return foundElement;
		}

		/// <summary>
		/// Recherche d'un descendant dans tout le DataTemplate
		/// </summary>
		/// <typeparam name="T">Type d'élément recherché</typeparam>
		public static T FindChildTravelTemplate<T>( DependencyObject _Parent )
			where T : DependencyObject
		{
			if( _Parent == null )
				return default( T );

			// _Parent itself is returned when it is of type T, so a caller searching below a T
			// element gets that element back.
			if( _Parent is T )
				return _Parent as T;

			DependencyObject foundElement = null;
			if( _Parent is FrameworkElement )
				( _Parent as FrameworkElement ).ApplyTemplate();

			var ChildNum = VisualTreeHelper.GetChildrenCount( _Parent );
			for( int I = 0; I < ChildNum; I++ )
			{
				foundElement = FindChildTravelTemplate<T>(
                    VisualTreeHelper.GetChild(_Parent, I)
                );
				if( foundElement != null ) break;
			}
			return foundElement as T;
		}
		#endregion // Template

		#endregion // Publics
		#endregion // Methods
	}
}
