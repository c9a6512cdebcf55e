/*
 * Pairs a string id with a name; the constructor and both setters send every assignment through
 * the base class's SetProperty, naming the property explicitly.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	public class ToolItems : BaseEntity
	{
		private string id;
		private string name;

		public ToolItems(string id, string name)
		{
			Id = id;
			Name = name;
		}

		public string Name 
		{
			get
			{
				return this.name;
			}
			set
			{                
				this.SetProperty(ref name, value, "Name");
			}
		}

		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.SetProperty(ref this.id, value, "Id");
			}
		}
	}
}
