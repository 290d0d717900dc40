-- What a first start needs: two roles, and the user admin (password admin) in the role Admin.
insert into UserRoles values (1, 'Admin', 'Administrator'), (2, 'Recruiter', 'Recruiter');
insert into Users values (1, 'admin', 'admin', 'N');
insert into UserRoleMembers values (1, 1);
