/*
 * Profile of one user with login, names, group id, department, email, address fields, description
 * and registration date. The text fields can be null, but RegistrationDate cannot, so it reads as
 * DateTime.MinValue if it is never set.
 */
namespace WebServer.Application.DTO;

public class UserDto
{
	public int Id { get; set; }

	public string? Login { get; set; }

	public string? FirstName { get; set; }

	public string? LastName { get; set; }

	public int GroupId { get; set; }

	public string? Department { get; set; }

	public string? Email { get; set; }

	public string? Street { get; set; }

	public string? HomeNumber { get; set; }

	public string? City { get; set; }

	public string? PostalCode { get; set; }

	public string? Country { get; set; }

	public string? Description { get; set; }

    public DateTime RegistrationDate { get; set; }
}
